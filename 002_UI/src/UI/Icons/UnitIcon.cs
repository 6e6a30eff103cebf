/*
 * Displays a unit as an icon with its thumbnail, rarity frame and transcend stars, region icon,
 * level label and optional overlay marks. Setting UnitID cascades through game data into SetRarity
 * and SetRegion, which refresh the frame, stars and region icon; an empty UnitID clears them
 * instead. Each mark toggle on FrontLayer holds at most one pooled object, so repeated calls with
 * true do not stack copies. CleanUp returns every pooled object and re-enables TouchPanel.
 */
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using FF.Types.Valu;
using UI.Asset;
using UI.Badge;


namespace UI.Icons
{
	using Unit = GameData.JsonObject.Unit;
	public class UnitIcon : Icon, IValuIcon
	{
		public GameObject FramePanel;
		protected ObjectFromSPA _frame;

		public GameObject StarParent;

		public GameObject RegionIconPanel;
		protected ObjectFromSPA _regionIcon;

		protected ObjectFromSPA _memberMark;
		protected ObjectFromSPA _bannedMark;
		protected ObjectFromSPA _selectableAnimation;
		protected ObjectFromSPA _speciallySelectedMark;

		protected bool _badgeOn;

		public Text LevelText;
        private bool _levelSynced;

		public string UnitID { get; protected set; }
		public int Rarity { get; protected set; }
		public string Region { get; protected set; }
		public int Level { get; protected set; }

		/// <summary>
		/// The normal level colour is a pale yellow (255, 251, 164); synced levels show in magenta.
		/// </summary>
		public Color LevelTextColorNormal = new Color(1.0f, 251.0f / 255.0f, 164.0f / 255.0f, 1.0f);
		public Color LevelTextColorSync = new Color(1.0f, 0, 1.0f, 1.0f);

		protected override string GetInactiveCoverPath()
		{
			return "IconComponent/Cover/Inactive/InactiveUnit";
		}

		protected override string GetSelectedCoverPath()
		{
			return "IconComponent/Cover/Selected/SelectedUnit";
		}

		protected string GetSpeciallySelectedCoverPath()
		{
			return "IconComponent/Cover/Selected/SpeciallySelectedUnit";
		}

        /// <summary>
        /// base.Init comes first because SetUnitID and the level setters begin with
        /// AssertInitialized.
        /// </summary>
        public void Init(string unitID, int level, bool levelSynced = false, string buffSrc = null)
        {
            base.Init();

            SetUnitID(unitID);
            SetLevel(level);
            SetLevelSynced(levelSynced);
            SetBuffSrc(buffSrc);
        }

		public void InitWithValu(ValuObj valuObj)
		{
			if (valuObj.Category != Category.UNT)
			{
				throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));
			}

            // Levels of 1 or below become 0, which SetLevel hides. For example, a ValuObj at level
            // 1 shows no label, while one at level 3 shows "LEVEL" text.
            int level = valuObj.GetUNTPropLevel();
            Init(valuObj.UNT.unitID, level > 1 ? level : 0, false, valuObj.GetPropBuffSrc());
        }

        public void SetValuObj(ValuObj valuObj)
		{
            AssertInitialized();

			if (valuObj.Category != Category.UNT)
			{
				throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));
			}

            int level = valuObj.GetUNTPropLevel();
            SetUnitID(valuObj.UNT.unitID);
            SetLevel(level > 1 ? level : 0);
            // Sync colouring always resets to normal when retargeting from a ValuObj.
            SetLevelSynced(false);
            SetBuffSrc(valuObj.GetPropBuffSrc());
        }

		public void SetUnitID(string unitID)
		{
			AssertInitialized();
			UnitID = unitID;
            OnSetUnitID();
        }

		private void OnSetUnitID()
		{
            UpdateThumbnailPanel();

            // Without a unit, rarity -1 and an empty region make the frame and region panels load
            // nothing; the thumbnail was already unset above.
            if( string.IsNullOrEmpty(UnitID) )
            {
                SetRarity( -1 );
                SetRegion( string.Empty );
                return;
            }

            Unit unit = Contexts.GameData.GetUnit(UnitID);
            SetRarity( unit.rarity_s );
            SetRegion( unit.region_s );
        }

		/// <summary>
		/// Refreshes the frame, then maps the rarity to a grade name and shows that grade's number
		/// of transcend stars.
		/// </summary>
		public void SetRarity(int rarity)
		{
            AssertInitialized();
			Rarity = rarity;

			UpdateFramePanel();

			GameEnums.GradeName name = GameEnums.GradeConvert.UnitRarityToName(Rarity);
			int starCount = GameEnums.GradeConvert.NameToUnitTranscendStarCount(name);
			UpdateTranscendStars(starCount);
		}

		public void SetRegion(string region)
		{
			Region = region;

			UpdateRegionIconPanel();
		}
			
		public void SetLevel(int level)
		{
			AssertInitialized();
			Level = level;

            // A level of 0 or less hides the label, but its text is still updated.
            LevelText.gameObject.SetActive(level > 0);
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", Level);
		}

        public void SetLevelSynced(bool synced)
        {
            AssertInitialized();
            _levelSynced = synced;

            LevelText.color = _levelSynced ? LevelTextColorSync : LevelTextColorNormal;
		}

		/// <summary>
		/// False returns the cover to the pool; true loads it only if none is held. The member,
		/// banned and selectable-animation toggles below follow the same pattern.
		/// </summary>
		public virtual void SetActiveSpeciallySelectedMark(bool value)
		{
			if (!value)
			{
				SPAPool.Return(ref _speciallySelectedMark);
                return;
            }
            else if (_speciallySelectedMark != null)
            {
                return;
            }

            _speciallySelectedMark = SPAPool.GetUI(UI_ICON_SPA, GetSpeciallySelectedCoverPath(), FrontLayer.transform);

            if (_speciallySelectedMark != null)
            {
                _speciallySelectedMark.gameObject.SetActive(true);
            }
        }

		public virtual void SetActiveMemberMark(bool value)
		{
            AssertInitialized();

			if (!value)
			{
				SPAPool.Return(ref _memberMark);
                return;
            }
            else if (_memberMark != null)
            {
                return;
            }

            _memberMark = SPAPool.GetUI(UI_ICON_SPA, "IconComponent/UnitIconComponent/MemberMark", FrontLayer.transform);
            
            _memberMark.gameObject.SetActive(true);
        }

		public virtual void SetActiveBannedMark(bool value)
		{
            AssertInitialized();

			if (!value)
			{
				SPAPool.Return(ref _bannedMark);
                return;
            }
            else if (_bannedMark != null)
            {
                return;
            }

            _bannedMark = SPAPool.GetUI(UI_ICON_SPA, "IconComponent/UnitIconComponent/BannedMark", FrontLayer.transform);

            _bannedMark.gameObject.SetActive(true);
        }

		public void SetActiveSelectableAnimation(bool value)
		{
            AssertInitialized();

			if (!value)
			{
				SPAPool.Return(ref _selectableAnimation);
                return;
            }
            else if (_selectableAnimation != null)
            {
                return;
            }

            _selectableAnimation = SPAPool.GetUI(UI_ICON_SPA, "FX_Hikari", FrontLayer.transform);

            _selectableAnimation.gameObject.SetActive(true);
        }

		/// <summary>
		/// Shows an Alert badge of 1 or 0 and records the state in _badgeOn.
		/// </summary>
		public void SetBadgeAlert(bool badgeOn)
		{
			AssertInitialized();
			SetBadge(ViewType.Alert, badgeOn ? 1 : 0);
			_badgeOn = badgeOn;
		}

        private void UpdateThumbnailPanel()
		{
            UnsetThumbnail();

            if ( string.IsNullOrEmpty( UnitID ) )
            {
                return;
            }

            Unit unit = Contexts.GameData.GetUnit(UnitID);

            SetThumbnail("ui_uniticonthumbnail", unit.GetIconThumbnailImagePath());
        }

		private void UpdateFramePanel()
		{
            SPAPool.Return(ref _frame);

            // A negative rarity, set when UnitID is empty, leaves the frame panel empty.
            if( Rarity < 0 )
            {
                return;
            }

			_frame = SPAPool.GetUI(UI_ICON_SPA, string.Format("IconComponent/UnitIconComponent/Frames/{0}", GameEnums.GradeConvert.UnitRarityToName(Rarity)), FramePanel.transform);
			_frame.gameObject.SetActive(true);
		}

		/// <summary>
		/// Enables the first starCount children of StarParent in order and disables the rest. For
		/// example, with 5 children and starCount 3, the first three turn on; a count above the
		/// number of children enables them all.
		/// </summary>
		public void UpdateTranscendStars(int starCount)
		{
			int count = 0;

			foreach (Transform go in StarParent.transform)
			{
				go.gameObject.SetActive(count < starCount);
				count++;
			}
		}

		private void UpdateRegionIconPanel()
		{
			SPAPool.Return(ref _regionIcon);

            // Region is a string used directly as the asset name, and an empty value means no
            // region icon.
            if( string.IsNullOrEmpty(Region) )
            {
                return;
            }

			_regionIcon = SPAPool.GetUI(UI_ICON_SPA, "IconComponent/UnitIconComponent/RegionIcons/" + Region, RegionIconPanel.transform);
			_regionIcon.gameObject.SetActive(true);
		}

		public override void CleanUp()
		{
			base.CleanUp();

			SPAPool.Return(ref _frame);
			SPAPool.Return(ref _regionIcon);
			SPAPool.Return(ref _memberMark);
			SPAPool.Return(ref _bannedMark);
			SPAPool.Return(ref _selectableAnimation);
			SPAPool.Return(ref _speciallySelectedMark);

			// TouchPanel is re-enabled for reuse; UnitID, level and rarity are not reset here.
			TouchPanel.SetActive(true);
		}
	}
}
