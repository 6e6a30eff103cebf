/*
 * Office screen with two tabs, ranking and search. The tab toggle callbacks swap the visible
 * panel, set the subtitle and store the office type. The back button uses that type to let the
 * ranking panel leave its sub view before the screen closes. Start selects the ranking tab so a
 * panel is visible from the start.
 */
namespace UI.Village.Office
{
    using FF;
    using UI.BaseAnimationToggleComponents;
    using UI.ButtonComponents;

    public class VillageOffice : MenuUI
    {
        #region Definitions

        #endregion

        #region Fields
        public LocalizedText SubTitleText;
        public RankingTabPanel RankingTabPanel;
        public SearchTabPanel SearchTabPanel;
        public BaseToggle RankingTabToggle;
        public BaseToggle SearchTabToggle;

        /// <summary>
        /// The last selected tab; the back button reads it, and it is reset to None on destroy.
        /// </summary>
        private EOfficeType _officeType;
        #endregion

        #region MonoBehaviour
        protected override void Start()
        {
            base.Start();

            RankingTabToggle.SetToggleState(ToggleState.Selected, true);
        }

        #region Methods
        public void OnRankingTabToggleStateChanged(ToggleState state)
        {
            // Toggle callbacks also fire when a tab is unselected, so only the newly selected tab
            // switches the panels.
            if (ToggleState.Unselected == state)
            {
                return;
            }
            
            SubTitleText.SetText("Office_Ranking_Title_Text_01");
            _officeType = EOfficeType.Ranking;
            this.RankingTabPanel.gameObject.SetActive(true);
            this.SearchTabPanel.gameObject.SetActive(false);
        }

        public void OnClickOfficeTabUnlockButton(string unlockID)
        {
            // A toast is shown only when the unlock is missing; an unlocked tab does nothing here.
            if (Contexts.World.IsUnlocked(unlockID).Equals(false))
            {
                UIOpener.OpenRequireUnlockToastMessage(unlockID);
            }
        }

        public void OnSearchTabToggleStateChanged(ToggleState state)
        {
            if (ToggleState.Unselected == state)
            {
                return;
            }

            SubTitleText.SetText("Office_Search_Title_Text_01");
            _officeType = EOfficeType.Search;
            this.RankingTabPanel.gameObject.SetActive(false);
            this.SearchTabPanel.gameObject.SetActive(true);
        }

        public void OnClickBackButton()
        {
            // Inside the ranking sub view, back calls the ranking panel's OnChangedTab(true)
            // instead of closing the screen.
            if (_officeType == EOfficeType.Ranking && this.RankingTabPanel.rankingType == ERankingType.Sub)
            {
                RankingTabPanel.OnChangedTab(true);
            }
            else
            {
                Close();
            }
        }

        public override void OnAndroidBackButton()
        {
            // The Android back key follows the same path as the on-screen back button.
            OnClickBackButton();
        }
        #endregion

        protected override void OnDestroy()
        {
            base.OnDestroy();

            this._officeType = EOfficeType.None;
        }
        #endregion

        #region MenuUI
        public override void Close()
        {
            // Closing only raises the close event; this class tears nothing down itself.
            TriggerCloseEvent();
        }
        #endregion
    }
}
