/*
 * Drives the village library screen, which switches between story book shelves and a collection
 * book view run by a UICollectBookManager. Awake hands the manager its GameObject, and Start
 * subscribes to the story book tab's open event and loads the "general" shelf. Each tab button
 * clears the manager's view stack, hides any open book, fires an animator trigger and sets a shelf
 * category. The back button closes layers one at a time: the open book, then the collection book
 * view, then the screen itself through BackEvent.
 */
#region 네임스페이스
using UI.CollectBook;
using UI.Village;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using FF;
using GameData.JsonObject;
#endregion 네임스페이스

namespace UI.VillageLibrary {
	[DisallowMultipleComponent]
	public class VillageLibrary : MonoBehaviour, IAndroidBackButtonControl {
		#region 멤버_필드

		/// <summary>
		/// Owned by this component and initialized in Awake, before any Start or button handler
		/// uses it.
		/// </summary>
		private readonly UICollectBookManager m_kCollectBookManager = new UICollectBookManager();
		public Canvas Canvas;
		public AnimationButton BackButton;
		public UnityEvent BackEvent;
		public Animator TabAnimator;
		public StoryBookTab StoryBookTab;
		public OpenedStoryBook OpenedStoryBook;
		public GameObject CollectBookGameObject;
		public Button CharacterTabButton;
		public GameObject CharacterTabButtonHelpText;
		public GameObject GuideButton;
		public GameObject TUTO_ABOUT_VILLAGE_LIBRARY_FIFTH_PHASE_HelpText;
		public Button LegendaryTabButton;
		public Button CollectBookTabButton;
		
#pragma warning restore IDE1006 // 명명 스타일

		#endregion 멤버_필드

		#region 유니티_메소드

		private void Awake() {
			m_kCollectBookManager.Initialize(CollectBookGameObject);
		}

		private void Start() {
			this.StoryBookTab.OpenStoryBookEvent += OnOpenStoryBookEvent;
			this.StoryBookTab.SetCategory("general");

			// Both buttons read the same tordenix flag, so they are always shown or hidden
			// together.
			LegendaryTabButton.gameObject.SetActive(IsLegendaryTabButtonActive());
			CollectBookTabButton.gameObject.SetActive(IsCollectBookTabButtonActive());
		}

		#endregion 유니티_메소드

		#region 메서드
		

		private bool IsLegendaryTabButtonActive() {
			bool bActive = true;

			// The legendary and collection book tabs are hidden under the tordenix publishing setup
			// and shown otherwise.
			if (Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix)
			{
				bActive = false;
			}

			return bActive;
		}

		private bool IsCollectBookTabButtonActive() {
			bool bActive = true;

			if (Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix)
			{
				bActive = false;
			}

			return bActive;
		}

		public void OnOpenStoryBookEvent(object sender, OpenStoryBookEventArgs args) {
			this.OpenedStoryBook.gameObject.SetActive(true);
			this.OpenedStoryBook.Init();
			// The book view is activated first, then given the parameterless Init and then the
			// Init with the clicked book's id.
			this.OpenedStoryBook.Init(args.StoryBookID);
		}

		/// <summary>
		/// 뷰 활성화/비활성화
		/// </summary>
		/// <param name="value"></param>
		public void Show(bool value) {
			// Hiding never deactivates this GameObject; it only disables the canvas and the child
			// views below.
			if (value && !gameObject.activeSelf) {
				gameObject.SetActive(true);
			}

			// Cleared on both show and hide, so reopening the library never resumes inside a
			// collection book view.
			m_kCollectBookManager.ViewStackClear();

			Canvas.enabled = value;

			this.StoryBookTab.gameObject.SetActive(value);
			this.OpenedStoryBook.gameObject.SetActive(false);

			// Showing always resets to the general shelf with the "SelectTabD" trigger, the same
			// state OnClickTabDButton sets.
			if (value == true) {
				VillageMasterInHouse villageMaster = GetComponentInChildren<VillageMasterInHouse>();
				if (villageMaster) {
					villageMaster.StartRush();
				}
				this.StoryBookTab.SetCategory("general");
				this.TabAnimator.SetTrigger("SelectTabD");
			}
		}

		#region 버튼에서_사용하는_메서드

		public void OnClickTabBButton() {
			m_kCollectBookManager.ViewStackClear();
			this.OpenedStoryBook.gameObject.SetActive(false);
			this.StoryBookTab.gameObject.SetActive(true);
			this.TabAnimator.SetTrigger("SelectTabB");
			this.StoryBookTab.SetCategory("character");
		}

		/// <summary>
		/// Tab C only shows a toast and changes no view.
		/// </summary>
		public void OnClickTabCButton() {
			UIOpener.OpenToastMessage("VILLAGE_LIBRARY_LEGANDRY_BOOKSTAND_IS_NOT_READY");
		}

		public void OnClickTabDButton() {
			m_kCollectBookManager.ViewStackClear();
			this.OpenedStoryBook.gameObject.SetActive(false);
			this.StoryBookTab.gameObject.SetActive(true);
			this.TabAnimator.SetTrigger("SelectTabD");
			this.StoryBookTab.SetCategory("general");
		}

		public void OnClickCollectBookButton() {
			m_kCollectBookManager.ViewStackClear();
			this.OpenedStoryBook.gameObject.SetActive(false);
			// The story book tab is hidden entirely here because the manager takes over the
			// content area.
			this.StoryBookTab.gameObject.SetActive(false);
			this.TabAnimator.SetTrigger("SelectTabA");
			m_kCollectBookManager.OpenCollectBookContent(ECollectBookType.COLLECT_BOOK_MAIN_ENTRY);
		}

		public void OnClickBackButton() {
			if (this.OpenedStoryBook.gameObject.activeSelf) {
				this.OpenedStoryBook.gameObject.SetActive(false);
				return;
			}

			// BackEvent is passed along so the manager can fire it itself when going back from its
			// collection book view.
			if (m_kCollectBookManager.NowOpenedCollectBookType != ECollectBookType.NONE) {
				m_kCollectBookManager.OnClickBackButton(BackEvent);
				return;
			}


			this.BackEvent.Invoke();
		}
		
		/// <summary>
		/// The hardware back key follows the same layered order as the on-screen back button.
		/// </summary>
		public void OnAndroidBackButton() {
			OnClickBackButton();
		}
		
#pragma warning restore IDE1006 // 명명 스타일

		#endregion 버튼에서_사용하는_메서드

		#endregion 메서드
	}
}
