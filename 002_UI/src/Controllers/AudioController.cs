/*
 * Wraps the static SoundManager in a single persistent controller that loads clips from the Sound
 * game-data table or asset bundles, files them into named SFX groups, and plays music and sound
 * effects. SFX requests are resolved through SoundDataSO assets, looked up first under "sound" and
 * then under "builtin_sound", which can override the group, path, volume and pitch. Groups listed
 * in _stoppedSfxGroupIDs refuse new plays until they are resumed. A region string gates the
 * region-aware PlaySFX overloads. Several static methods call through instance, so Awake must have
 * run first.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using GameData.JsonObject;
using GameData;
using Meta;
using FF.Types.Valu;
using Sound.SO;

namespace Controllers
{
	public class AudioController : MonoBehaviour
	{
		public static AudioController instance = null;
		public static SfxResumeOrStopHelper SfxResumeStopHelper;

		private static float SfxBaseVolume = 0.8f;
		/// <summary>
		/// Holds only the groups created in LoadClip, so StopAllSFXGroup and ResumeAllSFXGroup
		/// reach those groups and no others.
		/// </summary>
		private static Dictionary<string, SFXGroup> _sfxGroups = new Dictionary<string, SFXGroup>();
		/// <summary>
		/// Group IDs in this list make PlaySound return null instead of playing. StopSFXGroup adds
		/// at most one entry per ID and ResumeSFXGroup removes it.
		/// </summary>
		private static LinkedList<string> _stoppedSfxGroupIDs = new LinkedList<string>();
		private static string _region = string.Empty;
		private static AudioSource m_kNowPlayingInsertSFXAudiosouce = null;

		public static float GetSFXVolume()
		{
			return SoundManager.GetVolumeSFX();
		}

		private void Awake()
		{
			// A later controller replaces an earlier one: the old one's whole GameObject is
			// destroyed, and the new one survives scene loads.
			if (instance != null)
			{
				Destroy(instance.gameObject);
			}
			instance = this;
			DontDestroyOnLoad(gameObject);
		}

		private void Start()
		{
			SfxResumeStopHelper = new SfxResumeOrStopHelper(instance);
		}

		public void Load()
		{
		}

		public void LoadGroup(string groupID)
		{
			List<string> cids = new List<string>();
			foreach (var sound in Contexts.GameData.GetList<GameData.JsonObject.Sound>())
			{
				if (groupID == sound.groupID)
				{
					cids.Add(sound.id);
				}
			}
			LoadClips(cids.ToArray());
		}

		public void LoadClip(AudioClip clip, string groupID)
		{
			// The group is created on first use and recorded in _sfxGroups; only the group named
			// "SFX" gets specificCapAmount 3.
			if (!SoundManager.GroupNameIsValid(groupID))
			{
				_sfxGroups[groupID] = SoundManager.CreateSFXGroup(groupID, -1);
				if (groupID.Equals("SFX"))
				{
					_sfxGroups[groupID].specificCapAmount = 3;
				}
			}
			// Saving is skipped when a clip of the same name is already in the group. PlaySound
			// names clips by their sub-path, so replaying a sound does not add it twice.
			if (!_sfxGroups[groupID].clips.Exists((AudioClip item) => item.name == clip.name))
			{
				SoundManager.SaveSFX(clip, groupID);
			}
		}

		public void LoadClips(string[] clipIDs)
		{
			IUnityAssetService assetService = Contexts.sharedInstance.meta.metaAssetService.instance;
			foreach (string clipID in clipIDs)
			{
				GameData.JsonObject.Sound sound = Contexts.GameData.Get<GameData.JsonObject.Sound>(clipID);
				// Each ID must exist in the Sound data table; the clip is loaded as ".ogg" from
				// the "sound" bundle and filed under that entry's group.
				LoadClip(assetService.LoadAsset<AudioClip>("sound", sound.path, ".ogg"), sound.groupID);
			}
		}

		public void UnloadGroup(string groupID)
		{
			AudioClip[] group = SoundManager.LoadAllFromGroup(groupID);
			if (group == null)
			{
				return;
			}
			List<string> cids = new List<string>();
			foreach (var sound in group)
			{
				// These names are the keys DeleteSFX removes, so the group is unloaded clip by
				// clip.
				cids.Add(sound.name);
			}
			UnloadClip(cids.ToArray());
		}

		public void UnloadClip(string[] clipIDs)
		{
			SoundManager.DeleteSFX(clipIDs);
		}

		public void PlayBgm(string[] clipIDs)
		{
			List<AudioClip> clips = new List<AudioClip>();
			foreach (var clipID in clipIDs)
			{
				// IDs that SoundManager does not know are skipped, so the shuffled list can be
				// shorter than clipIDs.
				if (SoundManager.ClipNameIsValid(clipID))
				{
					clips.Add(SoundManager.Load(clipID));
				}
			}
			SoundConnection songConnection = SoundManager.CreateSoundConnection(
				"TemporarySoundConnection",
				SoundManager.PlayMethod.ShufflePlayThrough,
				clips.ToArray()
				);
			// Each call replaces the playlist under the same connection name and fixes the music
			// volume at 0.5 and the crossfade at 3.
			SoundManager.SetVolumeMusic(0.5f);
			SoundManager.AddSoundConnection(songConnection);
			SoundManager.SetCrossDuration(3);
			SoundManager.PlayConnection("TemporarySoundConnection");
		}

		public static void PlayBgm(string clipID, float crossDuration = 0f, bool loop = true)
		{
			if (!SoundManager.ClipNameIsValid(clipID))
			{
				return;
			}
			AudioClip clip = SoundManager.Load(clipID);
			SoundManager.SetCrossDuration(crossDuration);
			SoundManager.Play(clip, loop);
		}

		public static void PlaySFX(string[] clipIDs)
		{
			// Picks one ID uniformly, since the integer Range excludes its upper bound; the array
			// needs at least one element.
			PlaySFX(clipIDs[UnityEngine.Random.Range(0, clipIDs.Length)], false);
		}

		public static AudioSource PlaySFX(string soundID, bool isLoop = false)
		{
			// A bare ID is first tried as "DEFAULT/" plus the ID. For example, "hit" looks up
			// "DEFAULT/hit", and if that asset exists the sound plays at the current SFX volume
			// with pitch 1.
			if (soundID.IndexOf('/') == -1)
			{
				SoundDataSO dataSO = GetSoundDataSO("DEFAULT/" + soundID);
				if (dataSO != null)
					return PlaySound(soundID, dataSO.groupID, dataSO.path, GetSFXVolume(), 1f, isLoop);
			}

			SOUNDDATA_GROUPID groupId;
			// The text before the first slash picks the group, falling back to SFX. For
			// "UI/btn/ok", the prefix "UI" is parsed and "btn/ok" is passed on. A bare ID passes
			// through whole, because IndexOf returns -1 and Substring(0) keeps everything.
			if (!Enum.TryParse(soundID.Split('/')[0], out groupId))
				groupId = SOUNDDATA_GROUPID.SFX;

			return PlaySound(soundID.Substring(soundID.IndexOf('/') + 1), groupId, isLoop);
		}

		public static AudioSource PlaySound(string clipPath, SOUNDDATA_GROUPID groupId, bool isLoop = false)
		{
			// For "btn/ok" in group SFX, the data path is "SFX/btn/ok" and the clip ID is "ok". A
			// matching SoundDataSO can replace the group and path, and its volume is then scaled
			// by the global SFX volume.
			string dataPath = groupId + "/" + clipPath;

			string ps_clipID = clipPath.Substring(clipPath.LastIndexOf('/') + 1);
			float ps_volume = 1;
			float ps_pitch = 1;

			SoundDataSO soundDataSO = GetSoundDataSO(dataPath);
			if (soundDataSO != null)
			{
				groupId = soundDataSO.groupID;
				if (!string.IsNullOrEmpty(soundDataSO.path)) dataPath = soundDataSO.path;
				ps_volume = soundDataSO.volume;
				ps_pitch = soundDataSO.pitch;
			}

			ps_volume *= SoundManager.GetVolumeSFX();
			return PlaySound(ps_clipID, groupId, dataPath, ps_volume, ps_pitch, isLoop);
		}

		/// <param name="clipID">语音文件名，多用于开发者查看</param>
		/// <param name="subPath">语音路径</param>
		/// <param name="volume">声音大小</param>
		/// <param name="pitch">音高调节</param>
		public static AudioSource PlaySound(string clipID, SOUNDDATA_GROUPID groupIdType, string subPath, float volume, float pitch, bool isLoop = false)
		{
			// Returns null without playing when the ID is empty, when the group is stopped, or
			// when neither bundle has the clip.
			if (string.IsNullOrEmpty(clipID)) return null;

			string groupID = groupIdType.ToString();
			if (_stoppedSfxGroupIDs.Contains(groupID))
			{
				return null;
			}

			AudioClip clip;
			if (!SoundManager.ClipNameIsValid(clipID))
			{
				string extension = ".ogg";
				IUnityAssetService assetService = Contexts.sharedInstance.meta.metaAssetService.instance;
				clip = assetService.LoadAsset<AudioClip>("sound", subPath, extension);
				AssetBundleUtil.CreateResourcePath("sound", subPath);
				if (clip == null)
				{
					clip = assetService.LoadAsset<AudioClip>("builtin_sound", subPath, extension);
					AssetBundleUtil.CreateResourcePath("builtin_sound", subPath);
				}
				if (clip == null)
				{
					return null;
				}
			}
			else
			{
				clip = SoundManager.Load(subPath);
			}
			// Naming the clip by its sub-path makes the duplicate check in LoadClip match the name
			// later passed to PlayCappedSFX.
			clip.name = subPath;
			instance.LoadClip(clip, groupID);

			// A random factor between 0.9 and 1 varies each play, so a volume of 0.8 comes out
			// between 0.72 and 0.8.
			return SoundManager.PlayCappedSFX(subPath, subPath, UnityEngine.Random.Range(0.9f, 1f) * volume, pitch, isLoop);
		}

		private static SoundDataSO GetSoundDataSO(string subPath)
		{
			SoundDataSO soundDataSO = Contexts.Meta.AssetService.GetStaticSO<SoundDataSO>("sound", subPath);
			if (soundDataSO == null)
				soundDataSO = Contexts.Meta.AssetService.GetStaticSO<SoundDataSO>("builtin_sound", subPath);
			return soundDataSO;
		}

		public static void PlayInsertSFX(string strClipID)
		{
			// Only one insert SFX plays at a time. If PlaySFX returns null, nothing is tracked.
			StopNowPlayingInsertSFX();
			m_kNowPlayingInsertSFXAudiosouce = PlaySFX(strClipID);
		}

		public static void StopNowPlayingInsertSFX()
		{
			if (m_kNowPlayingInsertSFXAudiosouce != null)
			{
				instance.StopSfxByAudioSource(m_kNowPlayingInsertSFXAudiosouce);
				m_kNowPlayingInsertSFXAudiosouce = null;
			}
		}

		public static void SetSFXVolume(float value)
		{
			SoundManager.SetVolumeSFX(value);
		}

		public static string GetRegion()
		{
			return _region;
		}

		public static void SetRegion(string region)
		{
			_region = region;
		}

		/// <summary>
		/// 切换SFX场景，以区分中场节目和IB
		/// </summary>
		/// <param name="newRegion"></param>
		/// <returns>旧场景</returns>
		public static string SwitchSFXToRegion(string newRegion)
		{
			string oldRegion = GetRegion();

			// Stop marks the group and Resume unmarks it, so the net effect is that SFX playing
			// now are cut off while new SFX are allowed for the new region.
			instance.StopSFXGroup("SFX");

			SetRegion(newRegion);

			instance.ResumeSFXGroup("SFX");

			return oldRegion;
		}

		public static void PlaySFX(string region, string[] clipIDs)
		{
			// Plays only when the region matches the current one, and never for "IdleBattle" even
			// when it matches.
			if (!_region.Equals(region))
			{
				return;
			}
			if (region == "IdleBattle")
			{
				return;
			}
			PlaySFX(clipIDs);
		}

		public static void PlaySFX(string region, string clipID)
		{
			if (!_region.Equals(region))
			{
				return;
			}
			if (region == "IdleBattle")
			{
				return;
			}
			PlaySFX(clipID);
		}

		//由于两点相撞所以不用用SoundManager.StopSFX，因为那是用场景来作为分母，但我们两位玩家各自一哥场景啊。
		public void StopAllSFXGroup()
		{
			foreach (var sfxGroup in _sfxGroups)
			{
				StopSFXGroup(sfxGroup.Key);
			}
		}

		public void ResumeAllSFXGroup()
		{
			foreach (var sfxGroup in _sfxGroups)
			{
				ResumeSFXGroup(sfxGroup.Key);
			}
		}

		public void StopSFXGroup(string groupID)
		{
			SoundManager.StopSFXGroup(groupID);
			if (_stoppedSfxGroupIDs.Find(groupID) == null)
			{
				_stoppedSfxGroupIDs.AddLast(groupID);
			}
		}

		public void ResumeSFXGroup(string groupID)
		{
			// Only unmarks the group so that later plays go through; sounds stopped earlier are
			// not restarted.
			_stoppedSfxGroupIDs.Remove(groupID);
		}

		public void StopSfxClip(string strClipID)
		{
			SoundManager.StopSFXClip(strClipID);
		}

		private void StopSfxByAudioSource(AudioSource kAudioSource)
		{
			SoundManager.StopSFXObject(kAudioSource);
		}

		public void QueueSFX(string soundID, float delay)
		{
			StartCoroutine(_playSfx(soundID, delay));
		}
		private IEnumerator _playSfx(string soundID, float delay)
		{
			// Counts real time, so Time.timeScale does not stretch the delay; the coroutine runs
			// on this component and ends with it.
			yield return new WaitForSecondsRealtime(delay);
			PlaySFX(soundID);
		}
	}
}
