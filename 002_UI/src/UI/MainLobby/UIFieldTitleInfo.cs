/*
 * Shows the current area's title above the map. UpdateFieldTitle looks up the saved zone, its area
 * and that area's name text key. SetTitleText then writes the current zone's area number and the
 * localized text of the given key into text_.
 */
using GameData;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Meta;
using Text = UnityEngine.UI.Text;

namespace UI.MainLobby
{
    public class UIFieldTitleInfo : MonoBehaviour
    {
        public Text text_;
        [SerializeField]
        private LocalizedText m_kTitleText;
        
        public void UpdateFieldTitle()
        {
            string strAreaTitle =  GetCurrentAreaTitleText();
            SetTitleText(strAreaTitle);
        }

        private string GetCurrentAreaTitleText()
        {
            int areaCurrentZone = Contexts.World.worldMainDungeonZone.Zone;
            int areaCurrent = Contexts.GameData.Get<FieldZoneV2>(areaCurrentZone).AreaNo;
            string areaTitle = Contexts.GameData.Get<FieldArea>(areaCurrent).NameText;

            return areaTitle;
        }

        public void SetTitleText(string strText)
        {
            // A new helper is created on each call to read the current zone, so the area number
            // comes from the saved zone, not from the string passed in.
            ProgressMapDataHelper mapDataHelper = new ProgressMapDataHelper();
            mapDataHelper.Initialize();
            var zoneInfo = mapDataHelper.GetCurrZoneInfo();
            text_.text = string.Format("第{0}章·{1}", zoneInfo.AreaNo, Contexts.Meta.TextService.Get(strText));
        }

        private void OnDestroy()
        {
            m_kTitleText = null;
        }
    }
}
