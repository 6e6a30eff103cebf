using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using UnityEngine.UI;
using UI.Asset;


namespace UI.Icons
{
	/// <summary>
	/// Monster icon showing thumbnail, level text, a frame grouped by monster type, and a region
	/// badge.
	/// </summary>
	public class MonsterIcon : Icon
	{
		public Text LevelText;

		public GameObject RegionIconPanel;
        protected ObjectFromSPA _regionIcon;

		public GameObject FramePanel;
        protected ObjectFromSPA _frame;

        public int Level { get; protected set; }
        public string UnitID { get; protected set; }
        public void Init(string unitID, int level)
        {
            base.Init();

            SetUnitID(unitID);
            SetLevel(level);
        }

        public void SetUnitID(string unitID)
        {
            AssertInitialized();
            UnitID = unitID;
            Unit unit = Contexts.GameData.GetUnit(UnitID);

            SetThumbnail("ui_uniticonthumbnail", unit.GetIconThumbnailImagePath());

            UpdateFramePanel();
			UpdateRegionIconPanel();
        }

		public void SetLevel(int level)
		{
			AssertInitialized();
            Level = level;
			LevelText.text = Contexts.Meta.TextService.Get("LEVEL", Level);
		}

		private void UpdateFramePanel()
		{
            SPAPool.Return(ref _frame);

			Unit unit = Contexts.GameData.GetUnit(UnitID);
			// GRADE3 and GRADE4 monsters share the GRADE5 frame, and every other type uses its own
			// frame.
			MonType monTypeGroup = MonType.GRADE5;    // 기본이 5등급

			if( unit.MonType != MonType.GRADE3 && unit.MonType != MonType.GRADE4 )
			{
				monTypeGroup = unit.MonType;
			}

			_frame = SPAPool.GetUI(UI_ICON_SPA, string.Format("IconComponent/MonsterIconComponent/Frames/{0}", monTypeGroup ), FramePanel.transform);
			_frame.gameObject.SetActive(true);
		}

		private void UpdateRegionIconPanel()
		{
            SPAPool.Return(ref _regionIcon);

			Unit unit = Contexts.GameData.GetUnit(UnitID);

            // DEFAULT and ONCE regions have no region badge.
            if (unit.Region == Region.NONE || unit.Region == Region.ONCE)
            {
                return;
            }

            _regionIcon = SPAPool.GetUI(UI_ICON_SPA, string.Format("IconComponent/UnitIconComponent/RegionIcons/{0}", unit.Region), RegionIconPanel.transform);
			_regionIcon.gameObject.SetActive(true);
		}

        public override void CleanUp()
        {
            base.CleanUp();

            SPAPool.Return(ref _frame);
            SPAPool.Return(ref _regionIcon);
        }
	}
}
