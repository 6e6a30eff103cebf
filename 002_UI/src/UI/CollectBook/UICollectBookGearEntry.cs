/*
 * Collect book section that wires one button per gear entry type to open the gear collect book.
 * Initialize finds each button by name under the section's root, then binds a listener that
 * records the entry type on the shared info bridge, raises its open event and plays a sound. The
 * open, close and destroy overrides only call the base class.
 */
namespace UI.CollectBook
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using Utilities;

    public class UICollectBookGearEntry : UICollectBook
    {
        #region Constructor
        public UICollectBookGearEntry(ECollectBookType eType)
            : base(eType)
        { }
        #endregion
        #region Public Methods
        /// <summary>
        /// Gear Collect Book 상하단 버튼 타입들의 컴포넌트를 찾는다.
        /// </summary>
        /// <param name="kOwnOjbect">본 클래스의 루트 게임오브젝트</param>
        /// <param name="kInfoBridge">상위 - 하위 드롭다운 다이얼로그 통신 브릿지</param>
        public override void Initialize(GameObject kOwnOjbect, UICollectBookInfoBridge kInfoBridge)
        {
            // The button table is local; once Initialize returns, only the bound listeners keep
            // the buttons.
            Dictionary<int, Button> dicEntryButtons = new Dictionary<int, Button>();
           
            base.Initialize(kOwnOjbect, kInfoBridge);
            FindUIComponent(dicEntryButtons);
            BindButtonListener(dicEntryButtons);
        }

        private void FindUIComponent(Dictionary<int, Button> dicEntryButtons)
        {
            Transform kOwnerTransform = m_kOwnGameObject.transform;
            Button kTempEntryButton = null;
            string strGameObjectName = string.Empty;

            // NONE is skipped, and every other entry type needs a child named by ToGameObjectName.
            // Find returns null for a missing child, and GetComponent then throws.
            foreach (ECollectBookGearEntryType eEntryType in Enum.GetValues(typeof(ECollectBookGearEntryType)))
            {
                //NONE type은 패쓰
                if(eEntryType == ECollectBookGearEntryType.NONE)
                {
                    continue;
                }

                strGameObjectName = eEntryType.ToGameObjectName();
                kTempEntryButton = kOwnerTransform.Find(strGameObjectName).GetComponent<Button>();
                dicEntryButtons.Add((int)eEntryType, kTempEntryButton);
            }
        }


        private void BindButtonListener(Dictionary<int, Button> dicEntryButtons)
        {
            foreach (var kPair in dicEntryButtons)
            {
                // Copied into a local inside the loop so each listener keeps its own entry type.
                ECollectBookGearEntryType eEntryType = (ECollectBookGearEntryType)kPair.Key;
                Button kTempEntryButton = kPair.Value;

                kTempEntryButton.onClick.AddListener(() => {
                    ShowGearCollectBook(eEntryType);
                });
            }
        }

        private void ShowGearCollectBook(ECollectBookGearEntryType eEntryType)
        {
            // The bridge stores the entry type before raising the open event, so handlers can read
            // GearEntryType.
            m_kInfoBridge.ExecuteOpenGearCollectBook(eEntryType);
            Controllers.AudioController.PlaySFX("UI_BLACKSMITH_MERGE_POPUP", false);
        }
        #endregion
        #region Overriding
        public override void OpenContent()
        {
            base.OpenContent();
        }

        public override void CloseContent()
        {
            base.CloseContent();
        }

        public override void Destroy()
        {
            base.Destroy();
        }
        #endregion
    }
}
