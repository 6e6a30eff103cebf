/*
 * Detail popup for one relic. Initialize stores the relic and its set, then fills the view in a
 * fixed sequence: the card with a freshly instantiated icon, the set icon, the set name, the set's
 * effect lines, the names of all relics in the set, and the attachable-ability rows. Each step
 * reads only the stored relic and set.
 */
using GameData.JsonObject;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using UI.CollectBook;

namespace UI.CollectBook
{
    public class UICollectBookRelicDetailInfoPopup : T2MenuUI
    {
        private const string COMMA = ",";
        private const string LINE_FEED = "\n";

        [SerializeField]
        RelicCard m_kRelicCard = null;

        [SerializeField]
        Transform m_kSetIconPanel = null;

        [SerializeField]
        LocalizedText m_kRelicSetText = null;

        [SerializeField]
        Text m_kSetText = null;

        [SerializeField]
        LocalizedText m_kSetEffectListLocalizedText = null;

        [SerializeField]
        RectTransform m_kAbilityRowRootTransform = null;

        Relic m_kRelicInfo = null;
        RelicSet m_kRelicSetInfo = null;

        //---------------------------------------------------------------------
        public void Initialize(Relic kRelicInfo, RelicSet kRelicSetInfo)
        {
            // Both fields must be set before the update steps below, which read them.
            m_kRelicInfo = kRelicInfo;
            m_kRelicSetInfo = kRelicSetInfo;

            UpdateRelicCard();
            UpdateRelicSetTypeIcon();
            UpdateRelicSetText();
            UpdateRelicSetEffectInfoText();
            UpdateRelicSetListText();
            UpdatePossibleAttachAbilityListText();
        }


        //---------------------------------------------------------------------
        private void UpdateRelicCard()
        {
            // A new icon instance is created with no parent on every call, and the card receives
            // it.
            GameObject relicIconObj = Contexts.Meta.AssetService
                .LoadAssetPrefab(
                    "ui",
                    "UIImage/" + m_kRelicInfo.iconPrefabPath)
                .CreateInst(null, false);
            m_kRelicCard.InitializeByCollectBookDetailPopup(m_kRelicInfo, relicIconObj);
        }


        //---------------------------------------------------------------------
        private void UpdateRelicSetTypeIcon()
        {
            // The set icon prefab path is built from the set id. The instance is added under
            // m_kSetIconPanel, so a second Initialize would add another icon beside the first.
            Contexts.Meta.AssetService
                .LoadAssetPrefabUI($"Common/RelicSetIcon/{m_kRelicInfo.setID_s}")
                .CreateInst(m_kSetIconPanel, false);
        }

        private void UpdateRelicSetText()
        {
            // The set name is looked up again through game data by the relic's set id, not read
            // from the stored set.
            RelicSet kRelicSetInfo = Contexts.GameData.Get<RelicSet>(m_kRelicInfo.setID_s);
            m_kRelicSetText.SetText(kRelicSetInfo.NameTextID);
        }


        //---------------------------------------------------------------------
        private void UpdateRelicSetEffectInfoText()
        {
            List<string> listEffectIDs = m_kRelicSetInfo.effectIDs;

            string strEffectID = string.Empty;
            string strEffectText = string.Empty;

            int nCount = listEffectIDs.Count;
            StringBuilder kTextAccumulator = new StringBuilder();
            // Joins each effect's full text with a line feed between entries and none after the
            // last; for three ids A, B, C the result is "A\nB\nC".
            for (int i = 0; i < nCount; ++i)
            {
                strEffectID     = listEffectIDs[i];
                strEffectText   = Contexts.GameData.GameData.GetPE(strEffectID).GetEffectTextFull();

                kTextAccumulator.Append(strEffectText);
                if(i < nCount - 1)
                {
                    kTextAccumulator.Append(LINE_FEED);
                }
            }
            
            // The resolved text is written straight to the Text component on the same object as
            // the LocalizedText.
            m_kSetEffectListLocalizedText.GetComponent<Text>().text = kTextAccumulator.ToString();
        }


        //---------------------------------------------------------------------
        private void UpdateRelicSetListText()
        {
            Meta.TextService kTextService   = Contexts.Meta.TextService;
            List<Relic> listRelicsInSet     = m_kRelicSetInfo.RelicsInSet;
            int nCount                      = listRelicsInSet.Count;
            StringBuilder textAccumulator   = new StringBuilder();

            string strRelicNameID           = string.Empty;
            string strRelicNameText         = string.Empty;
            // Names are resolved through the text service and joined by a bare comma with no
            // space; for two relics X and Y the result is "X,Y".
            for (int i = 0; i < nCount; ++i)
            {
                strRelicNameID      = listRelicsInSet[i].NameTextID;
                strRelicNameText    = kTextService.Get(strRelicNameID);
                textAccumulator.Append(strRelicNameText);
                if (i < nCount - 1)
                {
                    textAccumulator.Append(COMMA);
                }
            }
            m_kSetText.text = textAccumulator.ToString();
        }


        //---------------------------------------------------------------------
        private void UpdatePossibleAttachAbilityListText()
        {
            Meta.IUnityAssetService kAssetService = Contexts.Meta.AssetService;
            UICollectBookItemAbilityRow kAbilityRow = null;
            float fOffsetY = 0.0f;

            string strExplainText = string.Empty;
            List<string> listAttachAbilityText = new List<string>();
            int nCount2 = listAttachAbilityText.Count;

            Vector2 vecSizeAbilityRoot = m_kAbilityRowRootTransform.sizeDelta;
            // Each row is placed at the running offset, which then moves down by that row's
            // height; rows at odd indices get alpha 0, so rows alternate.
            for (int i = 0; i < nCount2; ++i)
            {
                strExplainText = listAttachAbilityText[i];

                kAbilityRow = kAssetService
                    .LoadAssetPrefabUI("VillageLibrary/ItemAbilityRow")
                    .CreateInst(m_kAbilityRowRootTransform, false)
                    .GetComponent<UICollectBookItemAbilityRow>();
                kAbilityRow.Initialize(fOffsetY);
                if (i % 2 != 0)
                {
                    kAbilityRow.SetAlphaColor(0.0f);
                }
                kAbilityRow.SetAbilityText(strExplainText);
                fOffsetY -= kAbilityRow.RowHeight;
            }
            // The root height becomes the total of all row heights: with three rows of 40,
            // fOffsetY ends at -120 and the height is set to 120, width unchanged.
            m_kAbilityRowRootTransform.sizeDelta = new Vector2(vecSizeAbilityRoot.x, fOffsetY * -1.0f);
        }


        //---------------------------------------------------------------------
        public override void OnAndroidBackButton()
        {
            // The back button closes the popup through the base menu Close.
            Close();
        }


        //---------------------------------------------------------------------
        protected override void OnDestroy()
        {
            base.OnDestroy();
            m_kRelicCard    = null;
            m_kSetIconPanel = null;
            m_kSetText      = null;
            m_kSetEffectListLocalizedText = null;
            m_kAbilityRowRootTransform = null;

            m_kRelicInfo    = null;
            m_kRelicSetInfo = null;
        }
    }
}
