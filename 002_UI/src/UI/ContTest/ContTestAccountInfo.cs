/*
 * Test panel for the player's own account. On Start it fills labels with the user's ID, nickname,
 * greeting, portrait and hero level and experience, all read from Contexts.World. While the panel
 * is enabled it listens for level, stacked-experience and portrait changes and redraws those
 * labels. Buttons send test requests: add stacked experience, turn stacked experience into a
 * level-up, set a random unit portrait, or stop the account. Each request passes a callback that
 * applies the reply to world state or shows a toast.
 */
using System;
using System.Collections.Generic;
using Events;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

namespace UI.ContTest
{
    public class ContTestAccountInfo
        : ContTestWindowBase,
            IWorldHeroGrowthAnyLevelListener,
            IWorldHeroGrowthAnyExpStackedListener,
            IWorldUserAnyPortraitListener
    {
        public Text GameUserID;
        public Text Nickname;
        public InputField NewNickname;
        public Text Greeting;
        public InputField NewGreeting;
        public Text Portrait;
        public Text HeroLevel;
        public Text HeroExp;
        public InputField HeroExpToAdd;
        public Text HeroExpStacked;

        /// <summary>
        /// Labels are filled once here; Start runs after the first OnEnable, so later changes
        /// arrive through the listener callbacks.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // 기본 정보
            {
                var userE = Contexts.World.GetUserSelf();
                GameUserID.text = userE.worldUserGameUserID.Value;
                Nickname.text = userE.GetUserNickname();
                Greeting.text = userE.worldUserGreeting.Value;
            }

            // Hero 상태 초기화
            UpdateHeroLevelInfo();
            UpdateUserPortrait();
        }

        /// <summary>
        /// Registration is paired with OnDisable, so a hidden panel stops getting world change
        /// callbacks.
        /// </summary>
        protected void OnEnable()
        {
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyLevelListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyExpStackedListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldUserAnyPortraitListener(this);
        }

        protected void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyLevelListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyExpStackedListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldUserAnyPortraitListener(this);
        }

        /// <summary>
        /// The exp denominator is the wxp of the HeroLevel data row keyed by the current level. At
        /// level 4 with 120 exp and a row wxp of 300, the label reads "- Exp = 120 / 300".
        /// HERO_LEVEL_MAX is only displayed, not used to clamp.
        /// </summary>
        private void UpdateHeroLevelInfo()
        {
            int HERO_LEVEL_MAX = Contexts.GetConstant<int>("HERO_LEVEL_MAX");
            int heroLv = Contexts.World.worldHeroGrowthLevel.Value;
            var json_hero_level = Contexts.GameData.Get<GameData.JsonObject.HeroLevel>(heroLv);

            HeroLevel.text = string.Format("- Level = {0} (Max={1})", heroLv, HERO_LEVEL_MAX);
            HeroExp.text = string.Format(
                "- Exp = {0} / {1}",
                Contexts.World.worldHeroGrowthExp.Value,
                json_hero_level.wxp
            );
            HeroExpStacked.text = string.Format("- ExpStacked = {0}", Contexts.World.worldHeroGrowthExpStacked.Value);
        }

        /// <summary>
        /// Sends the parsed amount to the test endpoint, and in the callback adds the same amount
        /// to the local stacked experience. expValue is captured by the lambda, so editing the
        /// field before the reply does not change what is added.
        /// </summary>
        public void OnHeroExpAddButtonPressed()
        {
            if (!Int32.TryParse(HeroExpToAdd.text, out int expValue))
            {
                UIOpener.OpenToastMessage("[TEST] 올바른 숫자를 입력하세요");
                return;
            }

            Contexts.World.CallTestAddHeroExpStacked(
                expValue,
                (res) =>
                {
                    Contexts.World.AddHeroExpStacked(expValue);
                }
            );
        }

        /// <summary>
        /// Without stacked experience the level-up request is not sent.
        /// </summary>
        public void OnHeroLevelUpdateButtonPressed()
        {
            if (!Contexts.World.HasHeroExpStacked())
            {
                UIOpener.OpenToastMessage("[TEST] 업데이트할 expStacked 없음.");
                return;
            }

            // These are read before the request because the callback's UpdateHeroGrowth writes the
            // new growth into world state. The toast and popup need the old values for the
            // before/after comparison.
            int oldLv = Contexts.World.worldHeroGrowthLevel.Value;
            int oldExp = Contexts.World.worldHeroGrowthExp.Value;
            int expStacked = Contexts.World.worldHeroGrowthExpStacked.Value;

            Contexts.World.CallLevelUpHero(
                (res) =>
                {
                    int newLv = res.heroGrowth.newLv;
                    int newExp = res.heroGrowth.newExp;

                    Contexts.World.UpdateHeroGrowth(res.heroGrowth);

                    UIOpener.OpenToastMessage(
                        string.Format(
                            "[TEST] Lv.{0}->{1} Exp.{2}->{3} (stack={4})",
                            oldLv,
                            newLv,
                            oldExp,
                            newExp,
                            expStacked
                        )
                    );
                    // The popup opens only on a real level gain. For example, oldLv 3 and newLv 5
                    // calls Init(3, 5, addValuResults). A reply that only changes exp skips the
                    // popup but still raises the event below.
                    if (newLv > oldLv)
                    {
                        UIOpener.OpenMenuUI(
                            "ui_optionmenu",
                            "AccountLevelUpPopup",
                            (go) =>
                            {
                                AccountLevelUpPopup levelUpPopup = go.GetComponent<AccountLevelUpPopup>();
                                levelUpPopup.Init(oldLv, newLv, res.addValuResults);
                            }
                        );
                    }

                    // Raised on every level-up reply, even when the level stays the same.
                    GameInst.EventManager.TriggerEvent<IAccountLevelUpEventHandler>(
                        (handler, data) =>
                        {
                            handler.OnAccountLevelUpEvent(newLv, newExp);
                        }
                    );
                }
            );
        }

        /// <summary>
        /// Level and stacked-exp changes both redraw all three hero labels, since the exp
        /// denominator depends on the level.
        /// </summary>
        public void OnWorldHeroGrowthAnyLevel(WorldEntity entity, int value)
        {
            UpdateHeroLevelInfo();
        }

        public void OnWorldHeroGrowthAnyExpStacked(WorldEntity entity, int value)
        {
            UpdateHeroLevelInfo();
        }

        private void UpdateUserPortrait()
        {
            WorldEntity userE = Contexts.World.GetUserSelf();
            Portrait.text = userE.worldUserPortrait.Value;
        }

        /// <summary>
        /// Picks one UserPortrait row at random. Only UNIT-type rows whose unit has a hero stat
        /// count of at least 1 are sent; any other case shows a toast and sends nothing. An empty
        /// list returns silently.
        /// </summary>
        public void OnSetPortraitButtonPressed()
        {
            // 가능한 아이콘 목록 중에서 랜덤 선택.
            List<GameData.JsonObject.UserPortrait> list_UP = Contexts.GameData.GetList<GameData.JsonObject.UserPortrait>();
            if (list_UP.Count == 0)
            {
                return;
            }
            GameData.JsonObject.UserPortrait dUP = list_UP[Utils.RandIntIn(0, list_UP.Count)];

            GameEnums.UserPortraitType type_UP = dUP.Type;
            if (type_UP == GameEnums.UserPortraitType.UNIT)
            {
                string idUnit = dUP.Unit.id;
                long setnum = Contexts.World.GetHeroStatUnitGet(idUnit);
                if (setnum < 1)
                {
                    UIOpener.OpenToastMessage(
                        "랜덤 UserPortrait." + dUP.id + ": Unit " + dUP.Unit.id + " 아직 획득되지 않음."
                    );
                    return;
                }
            }
            else
            {
                UIOpener.OpenToastMessage(
                    string.Format("랜덤 UserPortrait.{0} type {1} not implemented.", dUP.id, dUP.Type)
                );
                return;
            }

            // 정상: 선택된 값 사용.
            Contexts.World.CallSetUserPortrait(
                dUP.id,
                () =>
                {
                    // This callback only shows a toast; the Portrait label is redrawn by
                    // OnWorldUserAnyPortrait.
                    UIOpener.OpenToastMessage(
                        "[TEST] Portrait 설정: " + dUP.id + " - " + dUP.IconImagePath
                    );
                }
            );
        }

        /// <summary>
        /// Logout runs inside the callback passed to the stop request, not right after the call.
        /// </summary>
        public void OnStopAccountButtonPressed()
        {
            Contexts.World.CallStopAccount(
                () =>
                {
                    UIBattle.Instance.LogoutGame();
                }
            );
        }

        public void OnWorldUserAnyPortrait(WorldEntity entity, string value)
        {
            UpdateUserPortrait();
        }
    }
}
