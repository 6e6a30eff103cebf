/*
 * Draws a relic icon from the Relic game data found by type ID. SetTypeID stores the ID, sets the
 * thumbnail and refreshes the pooled background, frame, region and wiseman objects, each returning
 * its previous object to SPAPool before loading the next. Init must run before SetTypeID is used
 * directly, since it calls AssertInitialized. CleanUp returns every pooled object and clears
 * TypeID.
 */
using UnityEngine;
using GameData.JsonObject;
using GameEnums;
using UI.Asset;
using UI.IconComponent;

namespace UI.Icons
{
	public abstract class RelicIconBase : Icon
	{
		public GameObject RegionIconPanel;
		protected ObjectFromSPA _regionIcon;

		public GameObject FramePanel;
		protected ObjectFromSPA _frame;

		public GameObject BackgroundPanel;
		protected ObjectFromSPA _background;

		public GameObject RelicSetIconPanel;
		protected ObjectFromSPA _relicSetIcon;

        public GameObject WisemanPanel;
        protected ObjectFromSPA _wisemanIcon;

        public IconAnimator IconAnimator;

        public string TypeID { get; private set; }

		public void Init(string typeID, string buffSrc = null)
		{
			base.Init();

			SetTypeID(typeID);
			SetBuffSrc(buffSrc);
		}
		
		public void SetTypeID(string typeID)
		{
			AssertInitialized();
			TypeID = typeID;
			Relic relic = Contexts.GameData.Get<Relic>(typeID);

			SetThumbnail("ui_scorethumbnail", relic.RelicIconImagePath);

			UpdateRelicSetIconPanel();
			UpdateBackgroundPanel();
			UpdateFramePanel();
			UpdateRegionIconPanel();
			UpdateWisemanIconPanel();
		}

        private void UpdateWisemanIconPanel()
        {
            SPAPool.Return(ref _wisemanIcon);

            Relic relic = Contexts.GameData.Get<Relic>(TypeID);

            // The wiseman and region icons are loaded only for relics whose Region is not NONE;
            // otherwise the panel stays empty.
            if (relic.Region != GameEnums.Region.NONE)
            {
                _wisemanIcon = SPAPool.GetUI(UI_ICON_SPA, "IconComponent/ScoreIconComponent/WisemanIcons/" + relic.WisemanIconID, WisemanPanel.transform);

                if (_wisemanIcon != null)
                {
                    _wisemanIcon.gameObject.SetActive(true);
                }
            }
        }

        private void UpdateRegionIconPanel()
		{
			SPAPool.Return(ref _regionIcon);

			Relic relic = Contexts.GameData.Get<Relic>(TypeID);

			if (relic.Region != GameEnums.Region.NONE)
			{
				// The asset name comes from region_s rather than from the Region enum checked
				// above.
				_regionIcon = SPAPool.GetUI(UI_ICON_SPA, string.Format("IconComponent/UnitIconComponent/RegionIcons/{0}", relic.region_s), RegionIconPanel.transform);

				if (_regionIcon != null)
				{
					_regionIcon.gameObject.SetActive(true);
				}
			}
		}

		private void UpdateFramePanel()
		{
			SPAPool.Return(ref _frame);

			Relic relic = Contexts.GameData.Get<Relic>(TypeID);
			// The frame and background assets are named after the relic's GradeName; a null result
			// leaves the panel empty.
			_frame = SPAPool.GetUI(UI_ICON_SPA, string.Format("IconComponent/ScoreIconComponent/Frames/{0}", relic.GradeName), FramePanel.transform);

			if (_frame != null)
			{
				_frame.gameObject.SetActive(true);
			}
		}

		private void UpdateBackgroundPanel()
		{
			SPAPool.Return(ref _background);

			Relic relic = Contexts.GameData.Get<Relic>(TypeID);
			_background = SPAPool.GetUI(UI_ICON_SPA, string.Format("IconComponent/ScoreIconComponent/Backgrounds/{0}", relic.GradeName), BackgroundPanel.transform);

			if (_background != null)
			{
				_background.gameObject.SetActive(true);
			}
		}

        private void UpdateRelicSetIconPanel()
		{
		}

        public override void CleanUp()
		{
			base.CleanUp();

			SPAPool.Return(ref _relicSetIcon);
			SPAPool.Return(ref _regionIcon);
			SPAPool.Return(ref _frame);
			SPAPool.Return(ref _background);
            SPAPool.Return(ref _wisemanIcon);
			TypeID = null;
		}

        /// <summary>
        /// True only when TypeID equals the given ID by ordinal string comparison; after CleanUp, a
        /// null TypeID matches only null.
        /// </summary>
        public virtual bool IsShowingRelic(string gearID)
        {
            if (TypeID != gearID) return false;

            return true;
        }
    }
}
