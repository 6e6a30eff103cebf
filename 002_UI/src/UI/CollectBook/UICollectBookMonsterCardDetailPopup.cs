/*
 * Collection-book variant of the monster detail popup that, after the base Init fills the shared
 * view, always shows the common-monster icon and labels it from a fixed localization ID.
 */
using UnityEngine;

namespace UI.CollectBook
{
    public class UICollectBookMonsterCardDetailPopup : AlchemistHouse.MonsterCardDetailInfo
    {
        private const string MONSTER_TYPE_BOSS = "boss";

        [SerializeField]
        private GameObject m_kBossMonsterIcon;

        [SerializeField]
        private GameObject m_kCommonMonsterIcon;

        [SerializeField]
        private LocalizedText m_kIconText;

        public override void Init(string itemID)
        {
            GameData.JsonObject.Item kMonsterInfo = Contexts.GameData.GetItem(itemID);

            base.Init(itemID);
            UpdateCenterTypeIcon();
            UpdateIconText();
        }

        private void UpdateCenterTypeIcon()
        {
            m_kCommonMonsterIcon.SetActive(true);
            m_kBossMonsterIcon.SetActive(false);
        }

        private void UpdateIconText()
        {
            // Built by concatenation into a localization key; SetText receives the key, not
            // display text.
            string strTextID = "Book_MonCard_";
            strTextID += "mon";

            m_kIconText.SetText(strTextID); //Localize
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            m_kBossMonsterIcon = null;
            m_kCommonMonsterIcon = null;
        }
    }
}
