/*
 * Lists the story books of one category by filtering the game's StoryBook data and handing their
 * ids to the cell grid, after moving the grid back to its origin. The grid's open-story-book
 * clicks are relayed through this component's own OpenStoryBookEvent, so listeners subscribe here
 * rather than on the grid.
 */
#region 네임스페이스
using System;
using System.Collections.Generic;
using System.Linq;
using FF;
using UnityEngine;
using UI.Village;
using GameData.JsonObject;
using UI.CollectBook;
#endregion 네임스페이스

namespace UI.VillageLibrary {
	[DisallowMultipleComponent]
	public class StoryBookTab : MonoBehaviour {
		#region 멤버_필드

		protected Stack<StoryBookCell> _storyBookCellPool = new Stack<StoryBookCell>();
		protected List<StoryBookCell> _storyBookCells = new List<StoryBookCell>();
		
#pragma warning disable IDE1006 // 명명 스타일
		public event EventHandler<OpenStoryBookEventArgs> OpenStoryBookEvent;
		public StoryBookCellGrid StoryBookCellGrid;
#pragma warning restore IDE1006 // 명명 스타일
		public GameObject TUTO_ABOUT_VILLAGE_LIBRARY_FORTH_PHASE_SECOND_STEP_HelpText;
		public GameObject TUTO_ABOUT_VILLAGE_LIBRARY_FORTH_PHASE_THIRD_STEP_HelpText;

		#endregion 멤버_필드

		#region 메서드

		public void SetCategory(string category) {
			var stringIDs = Contexts.GameData.GetList<StoryBook>().Where(item => item.category == category).Select(item => item.id).ToList();
			StoryBookCellGrid.RectTransform.transform.localPosition = Vector3.zero;
			StoryBookCellGrid.SetAllStoryBookID(stringIDs);
			// Unsubscribing before subscribing keeps exactly one handler when SetCategory runs
			// many times, so each click in the grid is forwarded once.
			StoryBookCellGrid.OpenStoryBookEvent -= ForwardOpenStoryBook;
			StoryBookCellGrid.OpenStoryBookEvent += ForwardOpenStoryBook;
		}

		private void ForwardOpenStoryBook(object sender, OpenStoryBookEventArgs args) {
			// The grid's sender and args pass through unchanged.
			OpenStoryBookEvent(sender, args);
		}

		#endregion 메서드
	}
}
