/*
 * Nickname change screen. Init must run first: it fills the field with the current name, filters
 * typed characters, and shows the change cost, which is 0 Emerald when the change count is zero.
 * Each edit trims the text to the maximum length and re-evaluates the submit button. The button
 * goes dark when the cost can't be paid or the name is empty, unchanged or out of range.
 * Submitting sends the name to the server, and on an OK answer the world state, own nickname and
 * change count are updated and the screen closes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FENVOLIA.Backend;
using FF;
using FF.GameLog.LogData;
using Utilities;
using Entitas;
using FF.Res;
using FF.Types.Valu;
using ButtonComponents;

namespace UI
{
    /// <summary>
    /// 닉네임 변경 화면
    /// </summary>
    public class OptionChangeNickname : T2MenuUI
    {
        protected string _nickname;
        public InputField NicknameInputField;
        public ButtonComponents.DarkableButton SubmitButton;
        public InputField InputField;
        public CostBoard CostBoard;

        BlockedWorldHelper _blockedWorldHelper;

        /// <param name="nickname">현재 유저 닉네임</param>
        public void Init(string nickname)
        {
            NicknameInputField.text = _nickname = nickname;
            UpdateSubmitButton();
            // Every character typed into InputField passes through OnValidateInput before it is
            // inserted.
            InputField.onValidateInput += OnValidateInput;

            _blockedWorldHelper = BlockedWorldHelper.Create(Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix);
            _blockedWorldHelper.Init();

            // A positive change count means the next change has a price taken from the world. With
            // zero, the board shows 0 Emerald.
            if (Contexts.World.GetUserSelf().GetUserNickChangeCount() > 0)
            {
                CostBoard.SetCostValu(Contexts.World.GetNicknameChangeCostNext());
            }
            else
            {
                CostBoard.SetCost(CrnType.Emerald, 0L);
            }
        }

        char OnValidateInput(string text, int charIndex, char addedChar)
        {
            // Letters of any case or script and number characters pass, while spaces, punctuation
            // and symbols are rejected. Example: 'a', '가' and '7' are kept, but '_' and ' ' get
            // '\0'.
            switch (char.GetUnicodeCategory(addedChar))
            {
                case System.Globalization.UnicodeCategory.UppercaseLetter:
                case System.Globalization.UnicodeCategory.DecimalDigitNumber:
                case System.Globalization.UnicodeCategory.LetterNumber:
                case System.Globalization.UnicodeCategory.OtherNumber:
                case System.Globalization.UnicodeCategory.LowercaseLetter:
                case System.Globalization.UnicodeCategory.TitlecaseLetter:
                case System.Globalization.UnicodeCategory.ModifierLetter:
                case System.Globalization.UnicodeCategory.OtherLetter:
                    return addedChar;
            }

            return '\0';        // 위 케이스가 아닌 것들의 문자는 입력을 막게 널값 리턴을 시킨다
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// Sends the typed name (player/setNickname) unless the button is dark; on the answer it is the player's name and the page closes.
        /// </summary>
        public void OnClickSubmitButton()
        {
            // A dark button ignores the click, so the cost and name checks in UpdateSubmitButton
            // also guard the request.
            if (SubmitButton.State == global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark)
                return;
            // The name is copied into a local before the call, so the callback stores exactly the
            // value that was sent even if _nickname changes while waiting.
            string nickname = _nickname;
            FF.UIOpener.OpenLoadingUI("player/setNickname");
            Contexts.Start.Server.CallSeqNoAPI("player/setNickname", new FF.Param.PlayerSetNickname { nickname = nickname }, l3FuncRes =>
            {
                FF.UIOpener.CloseLoadingUI("player/setNickname");
                var res = FuncHelper.FuncResFromL3Res<FF.Res.PlayerSetNickname>(l3FuncRes);
                // A non-OK answer only closes the loading UI and leaves the screen open with no
                // local changes.
                if (!res.IsOK)
                    return;
                Contexts.World.ApplyChanges(res);
                Contexts.World.UpdateNicknameMine(nickname);
                // The server's count replaces the local one, so later checks of
                // GetUserNickChangeCount use it.
                Contexts.World.GetUserSelf().ReplaceWorldUserNickChangeCount(res.newNickChangeCount);
                Close();
            });
        }

        public void OnValuChangedNicknameInputField(string value)
        {
            // 우선 값을 시스템에도 넣지만 닉네임 최대 글자수 만큼 캐릭터를 깎아버려 체크하게 만든다.
            int nicknameMaxLength = Contexts.GetConstant<int>("ACCOUNT_NICKNAME_MAX_LENGTH");
            // Example: with a maximum of 12, a pasted 15-character value is cut to its first 12
            // characters and written back to the field. A value of 12 or fewer is kept as typed.
            if (value.Length > nicknameMaxLength)
            {
                _nickname = value.Substring(0, System.Math.Min(value.Length, nicknameMaxLength));
                NicknameInputField.text = _nickname;
            }
            else
                _nickname = value;

            UpdateSubmitButton();            
        }

        protected void UpdateSubmitButton()
        {
            // With a positive change count the cost check comes first, and an unaffordable cost
            // darkens the button whatever the name. With zero, only the name checks decide.
            if (Contexts.World.GetUserSelf().GetUserNickChangeCount() > 0)
            {
                var nicknameChangeCost = Contexts.World.GetNicknameChangeCostNext();
                if (!Contexts.World.HasConsumable(nicknameChangeCost))
                    SubmitButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark);
                else
                {
                    bool commonLogic = CommonUpdateSubmitButton();
                    SubmitButton.SetButtonState(commonLogic ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark : global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
                }
            }
            else
            {
                bool commonLogic = CommonUpdateSubmitButton();
                SubmitButton.SetButtonState(commonLogic ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark : global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
            }
        }

        /// <summary>
        /// Returns true when the button should be dark. Example: with a minimum of 2 and a maximum
        /// of 12, "A" returns true, the user's current name returns true, and "Player01" returns
        /// false.
        /// </summary>
        bool CommonUpdateSubmitButton()
        {
            if (string.IsNullOrEmpty(_nickname))
            {
                return true;
            }

            // string.Equals here is ordinal and case-sensitive, so changing only letter case
            // counts as a new name.
            if (_nickname.Equals(Contexts.World.GetUserSelfNickname()))
            {
                return true;
            }

            int minLength = Contexts.GetConstant<int>("ACCOUNT_NICKNAME_MIN_LENGTH");
            int maxLength = Contexts.GetConstant<int>("ACCOUNT_NICKNAME_MAX_LENGTH");
            if (_nickname.Length < minLength)
            {
                return true;
            }

            // This check still matters when Init stores the given name without trimming it to the
            // maximum.
            if (_nickname.Length > maxLength)
            {
                return true;
            }

            return false;
        }
    }
}
