/*
 * Lets the player search for others by keyword and send friend requests to the results. Each
 * enable clears the results and refreshes the friend count, and keyword edits are clipped to a
 * byte limit and kept in _keyword. A search response stores each returned player's info on its
 * social entity, applies the response to the world and shows those players in
 * SearchResultListPanel. Friend requests from result rows go through RequestFriendProcedure, and
 * the list refreshes on success.
 */
using ButtonComponents.DarkableButtonComponents;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public class SearchFriendTab : MonoBehaviour
    {
        private bool _isInitialized;

        public int MAX_KEYWORD_LENGTH = 16;
        public float SearchCooltime = 3f;

        public RequestFriendProcedure _requestFriendProcedure = new RequestFriendProcedure();

        private string _keyword;
        /// <summary>
        /// This holds the same sequence handed to the result panel, and the empty-result notice is
        /// computed from it.
        /// </summary>
        protected IEnumerable<string> _plGaUIDs;


        public GameObject NoSearchResultAlarmPanel;
        public FriendCountTextPanel FriendCountTextPanel;
        public SearchResultListPanel SearchResultListPanel;


        public InputField KeywordInputField;
        public DarkableButton SearchButton;

        private float _remainSearchCooltime;


        public void Start()
        {
            _isInitialized = true;

            SearchResultListPanel.RequestFriendEvent += OnRequestFriendEvent;

            OnEnable();
        }

        private void OnEnable()
        {
            if (_isInitialized == false) return;


            // An empty sequence clears the shown results each time the tab opens and turns the
            // no-result notice on.
            SetPlGaUIDs(Enumerable.Empty<string>());
            UpdateFriendCountTextPanel();
        }

        protected void SetPlGaUIDs(IEnumerable<string> plGaUID)
        {
            _plGaUIDs = plGaUID;
            SearchResultListPanel.SetPLGaUIDs(_plGaUIDs);
            UpdateNoSearchResultAlarmPanel();
        }

        private void UpdateNoSearchResultAlarmPanel()
        {
            // Count() enumerates the sequence. For the Select passed in from a search response,
            // that re-runs the projection over the returned player infos.
            NoSearchResultAlarmPanel.SetActive(_plGaUIDs.Count() == 0);
        }

        private void UpdateFriendCountTextPanel()
        {
            FriendCountTextPanel.UpdateText();
        }

        private void OnRequestFriendEvent(object sender, RequestFriendEventArgs args)
        {
            string plGaUID = args.PlGaUID;

            _requestFriendProcedure.Run(plGaUID, (bool isSuccess) =>
                                                {
                                                    if (isSuccess == false) return;

                                                    SearchResultListPanel.UpdateList();
                                                });
        }

        /// <summary>
        /// The limit is in bytes of Encoding.Default, not characters. With the limit at 16, input
        /// is cut to the whole characters that fit in 16 bytes and written back into the field.
        /// </summary>
        public void OnValueChangedKeywordInputField(string value)
        {
            // 글자 길이 제한 보정
            if (System.Text.Encoding.Default.GetBytes(value).Length > MAX_KEYWORD_LENGTH)
            {
                int length = value.Length;
                // Steps back one character at a time until the prefix fits. It also steps past a
                // trailing high surrogate, so a surrogate pair is never split. Example: 17
                // characters of one byte each make 17 bytes, so length drops to 16 and the first
                // 16 characters are kept.
                while (length > 0 && (System.Text.Encoding.Default.GetByteCount(value.Substring(0, length)) > MAX_KEYWORD_LENGTH || char.IsHighSurrogate(value[length - 1])))
                {
                    length--;
                }
                _keyword = value.Substring(0, length);
                // Writing the clipped text back keeps the field and _keyword in step.
                KeywordInputField.text = _keyword;
            }
            else
            {
                _keyword = value;
            }
        }

        private void OnSearchFriendResponse(L3FuncRes l3FuncRes)
        {
            // The toast is shown before IsOK is checked, while the list changes only when the
            // result is OK.
            UIOpener.OpenToastMessage("TOASTMSG_FRIEND_SEARCH_RESULT");

            FriendSearch res = FuncHelper.FuncResFromL3Res<FriendSearch>(l3FuncRes);
            if (res.IsOK)
            {
                foreach (var item in res.plInfos)
                {
                    // Player info is stored on each social entity before SetPlGaUIDs rebuilds the
                    // list.
                    Contexts.World.GetSocialUserEntity(item.plGaUID).SetSocialPlayerInfo(item);
                }
                Contexts.World.ApplyChanges(res);
                SetPlGaUIDs(res.plInfos.Select((item) => item.plGaUID));
            }
        }

        private void Update()
        {
            // 검색 쿨타임 카운트
            if (_remainSearchCooltime > 0f)
            {
                // The countdown uses unscaled time and is clamped to exactly 0, because
                // UpdateSearchButton enables the button only at 0.
                _remainSearchCooltime -= Time.unscaledDeltaTime;
                if (_remainSearchCooltime <= 0f)
                {
                    _remainSearchCooltime = 0f;
                    UpdateSearchButton();
                }
            }
        }

        private void UpdateSearchButton()
        {
            SearchButton.SetButtonState(_remainSearchCooltime == 0 ? ButtonState.Normal : ButtonState.Disabled, false);
        }
    }
}
