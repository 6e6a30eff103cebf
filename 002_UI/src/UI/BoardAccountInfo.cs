/*
 * Shows the player's nickname, account power, level, XP gauge and portrait icon, and animates XP
 * gain across level-ups. Listeners are added in ExecuteOnEnable and ExecuteStart and removed in
 * ExecuteOnDisable and OnDestroy. When hero growth exp changes, OnWorldHeroGrowthAnyExp broadcasts
 * the current level and exp through the event manager, which this object joined in Start.
 * OnAccountLevelUpEvent then feeds AppendAccountXpTweener, which appends tweens to one shared
 * sequence and keeps _queuedAccountLevel and _queuedAccountXp as the end point of everything
 * queued so far. ExecuteStart should run before any such event, since it sets _accountLevel and
 * the gauge range that the first batch starts from.
 */
using System.Linq;
using DG.Tweening;
using FF.Res;
using UI.Asset;
using UI.ButtonComponents;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

namespace UI
{
    public class BoardAccountInfo : MonoBehaviour, IWorldProxyAnyServerRespListener, IWorldHeroGrowthAnyUILevelListener, IWorldAnyAccountPowerListener, IWorldUserAnyNickNameListener, Events.IAccountLevelUpEventHandler, IWorldHeroGrowthAnyExpListener, IWorldUserAnyPortraitListener
    {
        [SerializeField] private Text NickNameText = null;
        [SerializeField] private Text AccountPowerText = null;
        [SerializeField] private Text LevelText = null;
        [SerializeField] private GaugeBar AccountXpBar = null;

        /// <summary>
        /// Gets the "level_up" trigger when the UI level rises, and has its "reward_avail" bool
        /// cleared when the reward touch panel is turned off.
        /// </summary>
        [SerializeField] private Animator accountLevelUpEffect = null;

        [SerializeField] private BaseButton accountLevelUpRewardButton = null;
        public GameObject AccountIconSlot;

        /// <summary>
        /// Total seconds for one batch of XP animation; AppendAccountXpTweener divides it between
        /// the level gaps crossed.
        /// </summary>
        [SerializeField]
        private float ACCOUNT_XP_TWEEN_TIME = 1;

        private ObjectFromSPA _accountIcon;
        /// <summary>
        /// Sequence holding all queued XP tweens; it is null when nothing is queued and is set back
        /// to null by its own OnKill callback.
        /// </summary>
        private Sequence _accountXPTweenerSequence = null;
        /// <summary>
        /// Highest UI level seen so far, so the level-up effect plays only when the level goes up,
        /// not on repeats or drops.
        /// </summary>
        private int _lastAccountLevelForEffect = 0;
        private int _accountLevel;
        private float _accountXp;
        private float _maxAccountXp;
        /// <summary>
        /// Level and XP at which the last appended tween ends; the next batch starts here, not at
        /// the values currently drawn on the gauge.
        /// </summary>
        private int _queuedAccountLevel;
        private float _queuedAccountXp;
        private bool _disabledTouch = false;

        public void ExecuteOnEnable()
        {
            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyUILevelListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldAnyAccountPowerListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyExpListener(this);

            // Seeds the baseline from the current UI level so that re-enabling the board does not
            // replay the effect for levels already reached.
            _lastAccountLevelForEffect = Contexts.World.worldHeroGrowthUILevel.Value;

            accountLevelUpRewardButton.onClick.AddListener(OnClickTakeLevelUpRewardButton);
        }

        public void ExecuteOnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyUILevelListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldAnyAccountPowerListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyExpListener(this);

            accountLevelUpRewardButton.onClick.RemoveListener(OnClickTakeLevelUpRewardButton);
        }

        public void ExecuteStart()
        {
            // Unlike the listeners in ExecuteOnEnable, these two are removed only in OnDestroy, so
            // they stay registered while the board is disabled.
            Contexts.World.worldListenerUIEntity.AddWorldUserAnyNickNameListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldUserAnyPortraitListener(this);

            var accountLevel = Contexts.World.worldHeroGrowthLevel.Value;
            _accountLevel = accountLevel;
            var accountXp = (float)Contexts.World.worldHeroGrowthExp.Value;
            // The gauge maximum is the wxp of the first HeroLevel row whose level equals the
            // current account level.
            var maxAccountXp = (Contexts.Meta.GD.GetList<GameData.JsonObject.HeroLevel>().Where(item => item.level == accountLevel).FirstOrDefault()).wxp;
            SetAccountXp(accountXp, maxAccountXp);
            UpdateNickNameText();
            UpdateAccountPowerText(Contexts.World.worldAccountPower.Value);
            // D2 pads the level to two digits, so level 7 is shown as "07".
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", _accountLevel.ToString("D2"));

            UpdateAccountIcon();
        }

        public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FF.FuncResBase resp)
        {
            // Only idle-stack collection responses matter here; the hero exp they report is added
            // to the world's stacked exp.
            if (apiCmd == "field/takeIdleStack")
            {
                var res = (FieldTakeIdleStack)resp;

                Contexts.World.AddHeroExpStacked(res.heroExpAdded);
            }
        }

        public void OnWorldHeroGrowthAnyUILevel(WorldEntity entity, int value)
        {
            // A strict comparison, so the trigger fires only once per new level even if the same
            // value is reported again.
            if (_lastAccountLevelForEffect < value)
            {
                _lastAccountLevelForEffect = value;
                accountLevelUpEffect.SetTrigger("level_up");
            }
        }

        public void OnWorldAnyAccountPower(WorldEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong value)
        {
            UpdateAccountPowerText(value);
        }

        public void OnWorldUserAnyNickName(WorldEntity entity, string value)
        {
            UpdateNickNameText();
        }

        /// <summary>
        /// Adds one tween per level from the last queued level to newLv; when levels are crossed,
        /// ACCOUNT_XP_TWEEN_TIME is split between the level gaps, e.g. 1s over 2 levels gives 0.5s
        /// per tween, with three tweens in total.
        /// </summary>
        private void AppendAccountXpTweener(int newLv, int newXp)
        {
            var heroLevels = Contexts.Meta.GD.GetList<GameData.JsonObject.HeroLevel>();
            // Worked example: queued level 3 with newLv 5 gives 1 / 2 = 0.5s per tween for levels
            // 3, 4 and 5; if the level is unchanged, the single tween gets the full time.
            var time = newLv == _queuedAccountLevel ? ACCOUNT_XP_TWEEN_TIME : ACCOUNT_XP_TWEEN_TIME / (newLv - _queuedAccountLevel);

            for (int level = _queuedAccountLevel; level <= newLv; level++)
            {
                var heroLevel = heroLevels.Where(item => item.level == level).FirstOrDefault();

                // Only the first tween in the batch starts from the queued XP; later levels start
                // from an empty bar.
                var accountXp = _queuedAccountLevel == heroLevel.level ? _queuedAccountXp : 0;
                // Levels that are passed fill up to their wxp, and the last level stops at newXp.
                // For example, queued level 3 at 40 XP (wxp 100) to level 4 at 10 XP gives 40→100,
                // then 0→10.
                var newAccountXp = newLv == heroLevel.level ? newXp : heroLevel.wxp;
                var accountMaxXp = heroLevel.wxp;

                // Each tween pushes values through SetAccountXp with its own level's wxp, so the
                // bar rate is measured against that level. SetUpdate(true) lets it ignore the time
                // scale.
                var tween = DOTween.To(() => accountXp, x => { SetAccountXp(x, accountMaxXp); }, newAccountXp, time)
                                    .SetAutoKill(true)
                                    .SetUpdate(true);
                // Only tweens that complete a level change the level label. Because they run in
                // sequence order, the label goes up one step at a time.
                if (heroLevel.level < newLv)
                {
                    var nextLevel = heroLevel.level + 1;
                    tween.OnComplete(() =>
                    {
                        _accountLevel = nextLevel;  // 레벨업했을 때 글자 변경
                        LevelText.text = Contexts.Meta.TextService.Get("LEVEL", _accountLevel.ToString("D2"));  // 레벨 표시 글자 변경
                    });
                }
                _accountXPTweenerSequence.Append(tween);
            }
            // Records where this batch ends, so a later event continues from here.
            _queuedAccountLevel = newLv;
            _queuedAccountXp = newXp;
        }

        private void UpdateNickNameText()
        {
            NickNameText.text = Contexts.World.GetUserSelfNickname();
        }

        public void UpdateAccountPowerText(long accountPower)
        {
            // A null formatted string becomes empty text.
            AccountPowerText.text = FFInteger.FormattedStr(accountPower) ?? "";
        }

        public void SetAccountXp(float value, float maxValue)
        {
            _accountXp = value;
            _maxAccountXp = maxValue;
            UpdateAccountXpBar();
        }

        public void UpdateAccountXpBar()
        {
            // The bar rate is the current XP divided by the maximum, e.g. 40 / 100 gives 0.4.
            AccountXpBar.SetRate(_accountXp / _maxAccountXp);
        }

        private void OnClickTakeLevelUpRewardButton()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionMenu");
        }

        public void SetTouchPanelByLevelUpRewardButton(bool bIsActive)
        {
            // Turning the panel off also clears the effect's reward flag; turning it on leaves the
            // flag as it is.
            accountLevelUpRewardButton.TouchPanel.SetActive(bIsActive);
            if (!bIsActive)
                accountLevelUpEffect.SetBool("reward_avail", false);
        }

        public void SetDisabledTouch(bool bIsDislabedTouch)
        {
            _disabledTouch = bIsDislabedTouch;
        }

        public void Start()
        {
            // Joins the account level-up broadcast so that OnAccountLevelUpEvent is called; this
            // is undone in OnDestroy.
            FF.GameInst.EventManager.StartListening<Events.IAccountLevelUpEventHandler>(gameObject);
        }

        private void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldUserAnyNickNameListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldUserAnyPortraitListener(this);
            
            FF.GameInst.EventManager.StopListening<Events.IAccountLevelUpEventHandler>(gameObject);

            // Drops the serialized references once the board is being destroyed.
            NickNameText = null;
            AccountPowerText = null;
            LevelText = null;
            AccountXpBar = null;
            accountLevelUpEffect = null;
            accountLevelUpRewardButton = null;
            ClearAccountIcon();
        }

        public void OnAccountLevelUpEvent(int newLv, int newXp)
        {
            // With no running sequence, a new one starts from the values currently shown, not from
            // the last queued end point.
            if (_accountXPTweenerSequence == null)
            {
                _accountXPTweenerSequence = DOTween.Sequence();
                _queuedAccountLevel = _accountLevel;
                _queuedAccountXp = _accountXp;

                AppendAccountXpTweener(newLv, newXp);
                // OnKill is attached after the first batch, so when the sequence ends the field
                // resets and the next event starts fresh.
                _accountXPTweenerSequence.OnKill(() => { _accountXPTweenerSequence = null; }).SetUpdate(true);
            }
            else
            {
                // While a sequence is running, new tweens go on its end and continue from the
                // queued level and XP.
                AppendAccountXpTweener(newLv, newXp);
            }
        }

        public void OnWorldHeroGrowthAnyExp(WorldEntity entity, int value)
        {
            // Broadcasts to every registered handler, including this board. It sends the growth
            // level and exp, not the UI level.
            FF.GameInst.EventManager.TriggerEvent<Events.IAccountLevelUpEventHandler>(
                    (handler, data) => {
                        handler.OnAccountLevelUpEvent(Contexts.World.worldHeroGrowthLevel.Value, Contexts.World.worldHeroGrowthExp.Value);
                    });
        }

        private void UpdateAccountIcon()
        {
            // Clears first so that only one pooled icon sits in the slot.
            ClearAccountIcon();

            _accountIcon = SPAPool.GetUI("ui_icon", "AccountIcon", AccountIconSlot.transform);
            var icon = _accountIcon.GetComponent<AccountIcon>();
            _accountIcon.gameObject.SetActive(true);

            var userWorldEntity = Contexts.World.GetUserSelf();
            icon.Init(userWorldEntity.worldUserPortrait.Value);
            // The icon's own touch panel is switched off so it is display only.
            icon.TouchPanel.SetActive(false);
        }

        private void ClearAccountIcon()
        {
            if (_accountIcon == null)
                return;

            _accountIcon.GetComponent<AccountIcon>().CleanUp();

            SPAPool.Return(ref _accountIcon);
        }

        public void OnWorldUserAnyPortrait(WorldEntity entity, string value)
        {
            UpdateAccountIcon();
        }
    }
}
