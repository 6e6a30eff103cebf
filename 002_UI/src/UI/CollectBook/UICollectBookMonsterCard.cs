/*
 * Helper a MonsterCard uses to dress itself for the collection book. Initialize stores the
 * portrait-return callback and creates the common and boss type icons under the owner's icon
 * panel. Each ShowFromCollectBook refreshes the name through the constructor's callback, swaps in
 * the given portrait and sets the icons. Portraits are borrowed: the previous one goes back
 * through the return callback before a new one is attached, and Clear does the same. Initialize
 * has to run before ShowFromCollectBook, since the icons and callback are set there.
 */
using UnityEngine;

namespace UI.CollectBook
{
    public class UICollectBookMonsterCard
    {
        private MonsterCard m_kOwner;


        private GameObject m_kNormalMonsterIcon;
        private GameObject m_kBossMonsterIcon;



        private GameObject m_kMonsterPortrait;



        private System.Action m_funcUpdateNameText;
        private System.Action<GameObject> m_funcReturnProtrait;

        private Meta.IUnityAssetService s_kAssetService;

        public UICollectBookMonsterCard(MonsterCard kOwner, System.Action funcUpdateNameText)
        {
            m_kOwner = kOwner;
            m_funcUpdateNameText = funcUpdateNameText;

            // The asset service is read once here and used for every icon load.
            s_kAssetService = Contexts.Meta.AssetService;
        }

        public void Initialize(System.Action<GameObject> funcReturnProtrait)
        {
            m_funcReturnProtrait = funcReturnProtrait;
            CreateTypeIcon();
        }

        private void CreateTypeIcon()
        {
            // The null checks let Initialize run again without creating duplicate icons.
            if (m_kNormalMonsterIcon == null)
            {
                m_kNormalMonsterIcon = CreatePrefab(m_kOwner.TypeIconPanel, "Common/MonsterCardIcon/CommonMonsterIcon");
            }

            if (m_kBossMonsterIcon == null)
            {
                m_kBossMonsterIcon = CreatePrefab(m_kOwner.TypeIconPanel, "Common/MonsterCardIcon/BossMonsterIcon");
            }
        }

        private GameObject CreatePrefab(GameObject kParent, string strPrefabPath)
        {
            Meta.PrefabAsset kPrefabAsset = s_kAssetService.LoadAssetPrefabUI(strPrefabPath);

            // A prefab that fails to load leaves the icon field null, so a later Initialize tries
            // again.
            if (kPrefabAsset == null) return null;
            return kPrefabAsset.CreateInst(kParent.transform);
        }

        public void ShowFromCollectBook(GameObject kThumbnail)
        {
            m_funcUpdateNameText();
            UpdateThumbnailPanel(kThumbnail);
            UpdateMonsterCardTypeIcon();
        }

        private void UpdateMonsterCardTypeIcon()
        {
            string strMonsterID = m_kOwner.GetMonsterID();
            GameData.JsonObject.Item kMonsterInfo = Contexts.GameData.GetItem(strMonsterID);
            // Every card shows the common icon and hides the boss icon, whatever item is looked
            // up.
            m_kNormalMonsterIcon.SetActive(true);
            m_kBossMonsterIcon.SetActive(false);
        }

        private void UpdateThumbnailPanel(GameObject kThumbnail)
        {
            // The old portrait is handed back first so it returns to its holder before the new one
            // takes its place.
            if(m_kMonsterPortrait != null)
            {
                m_funcReturnProtrait(m_kMonsterPortrait);
                m_kMonsterPortrait = null;
            }

            m_kMonsterPortrait = kThumbnail;
            // SetParent keeps world position, so local position and scale are reset afterwards to
            // centre the portrait at unit scale in the panel.
            m_kMonsterPortrait.transform.SetParent(m_kOwner.ThumbnailPanel.transform);
            m_kMonsterPortrait.transform.localPosition = Vector3.zero;
            m_kMonsterPortrait.transform.localScale = Vector3.one;
            m_kMonsterPortrait.SetActive(true);
        }

        public void Clear()
        {
            if (m_kMonsterPortrait == null) return;
            // The null-conditional call lets Clear run even before Initialize has set the
            // callback.
            m_funcReturnProtrait?.Invoke(m_kMonsterPortrait); 
            m_kMonsterPortrait = null;
        }

        /// <summary>
        /// Only the icons this object created are destroyed; a held portrait belongs to the caller
        /// and is left alone.
        /// </summary>
        public void Destroy()
        {
            if (m_kNormalMonsterIcon != null)
            {
                Object.Destroy(m_kNormalMonsterIcon);
            }

            if (m_kBossMonsterIcon != null)
            {
                Object.Destroy(m_kBossMonsterIcon);
            }

            m_kNormalMonsterIcon = null;
            m_kBossMonsterIcon = null;

            m_funcUpdateNameText = null;
            m_funcReturnProtrait = null;

            s_kAssetService = null;
        }
    }
}
