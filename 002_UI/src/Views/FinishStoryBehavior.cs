/*
 * Leaving this animator state finishes the story, not as skipped, through the nearest
 * StoryController among the parents, then stops the animator.
 */
using UnityEngine;

namespace Views {
	public class FinishStoryBehavior : StateMachineBehaviour {
		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			var storyCtrl = animator.gameObject.GetComponentInParent<StoryController>();
			if (storyCtrl == null) {
				return;
			}

			storyCtrl.FinishStory(false);
			animator.enabled = false;
		}
	}
}
