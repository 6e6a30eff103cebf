/*
 * Holds one unit's Spine animation timing data. Fixed attack and skill event points are stored as
 * frame numbers and read back as seconds through properties that divide by a 30 fps rate. Extra
 * event points are kept as a list of CustomFrame entries, each tied to a motion name and an event
 * kind. TryGet searches that list by kind and motion.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Views
{
	[CreateAssetMenu(menuName = "ProjectFF/SpineInfo SO")]
	public class SpineInfo : ScriptableObject
	{
		/// <summary>
		/// All frame-to-second conversions here divide by this rate, so frame 15 reads as 0.5 s and
		/// frame 45 as 1.5 s.
		/// </summary>
		public const float SPINE_FRAMES_PER_SEC = 30f;

		[Serializable]
		public class CustomFrame
		{
			public string MotionName;
			public EventT EventType;
			public int EventFrame;

			/// <summary>
			/// The float constant makes this a float division, so frame 10 gives about 0.333 s
			/// rather than truncating to 0.
			/// </summary>
			public float EventTime => EventFrame / SPINE_FRAMES_PER_SEC;
		}
		/// <summary>
		/// ATK, AttackTime, ATTACK and AttackAction share attack's value, so a CustomFrame saved
		/// with any of these names matches a TryGet for attack.
		/// </summary>
		public enum EventT
		{
			attack, move,
			ActiveSkill,
			Folder,
			UnitSoundEvent,
			Int,
			ATTACK_EFFECT,
			TONGUE,
			EventFixed,
			ATK = attack,
			AttackTime = attack,
			ATTACK = attack,
			AttackAction = attack,
		}

		public int Attack1EventFrame;
		public int Attack2EventFrame;

		/// <summary>
		/// FormerlySerializedAs lets assets saved under the old throw and drop field names load
		/// their values into these renamed fields.
		/// </summary>
		[FormerlySerializedAs("AttackThrow1EventFrame")] public int Attack3EventFrame;
		[FormerlySerializedAs("AttackThrow2EventFrame")] public int Attack4EventFrame;
		[FormerlySerializedAs("AttackThrow3EventFrame")] public int Attack5EventFrame;
		[FormerlySerializedAs("AttackDropEventFrame")] public int Attack6EventFrame;

		public int Skill1EventFrame;
		public int Skill2EventFrame;
		public int Skill3EventFrame;
		public int Skill4EventFrame;
		public int Skill5EventFrame;
		public int Skill6EventFrame;
		public int Skill7EventFrame;
		public int Skill8EventFrame;
		public int Skill9EventFrame;
		public int Skill10EventFrame;
		public int Skill11EventFrame;
		public int Skill12EventFrame;
		public int SkillTypeAEventFrame;
		public int SkillTypeBEventFrame;
		public int SkillTypeCEventFrame;

		/// <summary>
		/// These are computed on every read from the stored frame, so changing a frame field
		/// immediately changes its time.
		/// </summary>
		public float Attack1EventTime => Attack1EventFrame / SPINE_FRAMES_PER_SEC;
		public float Attack2EventTime => Attack2EventFrame / SPINE_FRAMES_PER_SEC;
		public float Attack3EventTime => Attack3EventFrame / SPINE_FRAMES_PER_SEC;
		public float Attack4EventTime => Attack4EventFrame / SPINE_FRAMES_PER_SEC;
		public float Attack5EventTime => Attack5EventFrame / SPINE_FRAMES_PER_SEC;
		public float Attack6EventTime => Attack6EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill1EventTime => Skill1EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill2EventTime => Skill2EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill3EventTime => Skill3EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill4EventTime => Skill4EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill5EventTime => Skill5EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill6EventTime => Skill6EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill7EventTime => Skill7EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill8EventTime => Skill8EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill9EventTime => Skill9EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill10EventTime => Skill10EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill11EventTime => Skill11EventFrame / SPINE_FRAMES_PER_SEC;
		public float Skill12EventTime => Skill12EventFrame / SPINE_FRAMES_PER_SEC;
		public float SkillTypeAEventTime => SkillTypeAEventFrame / SPINE_FRAMES_PER_SEC;
		public float SkillTypeBEventTime => SkillTypeBEventFrame / SPINE_FRAMES_PER_SEC;
		public float SkillTypeCEventTime => SkillTypeCEventFrame / SPINE_FRAMES_PER_SEC;

		public List<CustomFrame> CustomFrames;
		
		/// <summary>
		/// Linear scan that returns the first entry matching both kind and motion name, or null
		/// when none does. With duplicate entries, only the first is found. The motion name is
		/// compared with ordinal, case-sensitive equality. CustomFrames must be non-null here.
		/// </summary>
		public CustomFrame TryGet(EventT eventType, string motionName)
		{
			foreach (var elem in CustomFrames)
			{
				if (elem.EventType == eventType && elem.MotionName == motionName)
				{
					return elem;
				}
			}
			return null;
		}

		[Header("등장 모션의 전체 프레임 수")]
		public int AppearMotionFrame;
		/// <summary>
		/// Converts the full appear motion length from frames to seconds, so 60 frames gives 2 s.
		/// </summary>
		public float AppearMotionTime => AppearMotionFrame / SPINE_FRAMES_PER_SEC;
	}
}
