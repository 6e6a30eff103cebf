/*
 * The collection book's entry page. It looks up one named child per book type (unit, equipment,
 * relic, monster) and makes sure each has a Button. Each button is wired so that a click plays a
 * sound and asks the info bridge to open that type's book. Initialize must run before any click,
 * because it fills the button map and binds the sound delegate that the click handler calls.
 * Destroy unhooks every listener and drops the map.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UI.Unit;

namespace UI.CollectBook
{
    public class UICollectBookMainEntry : UICollectBook
    {
        private const string ASSERT_MESSAGE_FOUND_FAIL_GAMEOBJECT = "Find Fail GameObject";

        private const string UNIT_COLLECT_BOOK_ENTRY = "Unit";
        private const string GEAR_COLLECT_BOOK_ENTRY = "Equipment";
        private const string RELIC_COLLECT_BOOK_ENTRY = "Relic";
        private const string MONSTER_COLLECT_BOOK_ENTRY = "Monster";

        /// <summary>
        /// Keys are ECollectBookType values cast to int; each value is the clickable Button found
        /// for that type.
        /// </summary>
        private Dictionary<int, Button> m_dicContentButtons;
        /// <summary>
        /// Assigned in BindButtonClickSfx; OnClickContentRow invokes it without a null check.
        /// </summary>
        private Func<string, bool, AudioSource> m_funcPlayOnClickSfx;

        public UICollectBookMainEntry(ECollectBookType eType) : base(eType)
        {
            m_dicContentButtons = new Dictionary<int, Button>();
        }

        public override void Initialize(GameObject kOwnObject, UICollectBookInfoBridge kInfoBridge)
        {
            // Runs first because the steps below use m_kOwnGameObject and m_kInfoBridge.
            base.Initialize(kOwnObject, kInfoBridge);

            // The map must be filled before listeners are bound, since binding only walks the
            // buttons found here.
            FindUIComponent();

            BindButtonClickListener();

            BindButtonClickSfx();
        }

        private void FindUIComponent()
        {
            string strGameObjectName = string.Empty;
            Transform kChildGameObject = m_kOwnGameObject.transform;
            Transform kFindTransform = null;
            GameObject kFindGameObject = null;
            Button kFindButton = null;
            // Maps each book type to the exact child name searched under the owner object.
            Dictionary<int, string> dicFindIngredients = new Dictionary<int, string>
            {
                {(int)ECollectBookType.UNIT_COLLECT_BOOK, UNIT_COLLECT_BOOK_ENTRY},
                {(int)ECollectBookType.GEAR_COLLECT_BOOK, GEAR_COLLECT_BOOK_ENTRY},
                {(int)ECollectBookType.RELIC_COLLECT_BOOK, RELIC_COLLECT_BOOK_ENTRY},
                {(int)ECollectBookType.MONSTER_COLLECT_BOOK, MONSTER_COLLECT_BOOK_ENTRY},
                
            };

            foreach (KeyValuePair<int, string> kKeyValue in dicFindIngredients)
            {
                strGameObjectName = kKeyValue.Value;

                kFindTransform = kChildGameObject.Find(strGameObjectName);
                if (kFindTransform == null)
                {
                    // The first missing child ends the search, so types not yet reached get no
                    // button and cannot be opened from this page.
                    return;
                }

                kFindGameObject = kFindTransform.gameObject;

                kFindButton = kFindGameObject.GetComponent<Button>();
                if (kFindButton == null)
                    kFindButton = kFindGameObject.AddComponent<Button>();

                // Dictionary.Add throws on a duplicate key, so a second Initialize on the same
                // instance would fail here.
                m_dicContentButtons.Add(kKeyValue.Key, kFindButton);
            }
        }

        private void BindButtonClickListener()
        {
            foreach (KeyValuePair<int, Button> kKeyValue in m_dicContentButtons)
            {
                // The lambda captures this per-iteration local, so each button opens its own type.
                ECollectBookType eCollectBookType = (ECollectBookType)kKeyValue.Key;

                // Returns the same Button as kKeyValue.Value.
                Button kFindButton = m_dicContentButtons[(int)eCollectBookType];
                kFindButton.onClick.AddListener(
                    () => OnClickContentRow(eCollectBookType));
            }
        }

        private void BindButtonClickSfx()
        {
            m_funcPlayOnClickSfx = Controllers.AudioController.PlaySFX;
        }

        private void OnClickContentRow(ECollectBookType eCollectBookType)
        {
            m_funcPlayOnClickSfx("UI_POPUP", false);
            m_kInfoBridge.ExecuteOpenCollectBook(eCollectBookType);
        }

        public override void Destroy()
        {
            base.Destroy();

            // Listeners are removed before the map is dropped, so the buttons stop calling into
            // this object.
            foreach (KeyValuePair<int, Button> kKeyValue in m_dicContentButtons)
                kKeyValue.Value.onClick.RemoveAllListeners();

            m_dicContentButtons.Clear();
            m_dicContentButtons = null;

        }

    }
}
