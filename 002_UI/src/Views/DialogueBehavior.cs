/*
 * Animator states hold lists of dialogue lines and, on entry, pass the list and the animator to
 * DialogueControl to play.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Views {
	[System.Serializable]
    public class StoryDialogue {
		public GameObject ThumbnailPrefab;
    	public string NameTextID;
		public string DialogTextID;
		public bool CharOnLeft;
		public string ChatIconTag;
		/// <summary>
		/// Above zero, the line advances by itself after this many seconds; zero waits for a touch.
		/// </summary>
		public float AutoNextTime = 0;
    }
	
	public class DialogueBehavior : StateMachineBehaviour {
		public List<StoryDialogue> Dialogues;
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			animator.gameObject.GetComponent<DialogueControl>().BeginDialogue(Dialogues, animator);
		}
	}
}
