/*
 * Controls the give-up button on an arena battle screen. Awake wires the button and creates an
 * entity in the ArenaBattle battle-manager context that reports combat back to this component.
 * Each enable opens the PVP opponent party and hides the button until that report shows it again,
 * and OnDestroy destroys the entity.
 */
using FF;
using UI.Party;
using UnityEngine;

namespace UI.EntryBattleTab.Arena
{
    public class ArenaBattleUI : MonoBehaviour, IBtlMgrAnyStateCombatListener
    {
        public Party.Party Party;

        AnimationButton _giveUpButton;
        BattleManagerEntity _battleManagerEntity;
        private void Awake()
        {
            _giveUpButton = TransformDeepChildExtension.FindDeepChild(gameObject, "btn_giveup").GetComponent<AnimationButton>();
            _giveUpButton.OnClick.AddListener(OnGiveUpPressed);
            // The entity registers this component as its combat listener and is kept in a field so
            // OnDestroy can destroy it.
            var battleManagerEntity = Contexts.BattleManager("ArenaBattle").CreateEntity();
            battleManagerEntity.AddBtlMgrAnyStateCombatListener(this);
            battleManagerEntity.isDontDestroyOnReset = true; //값을 true 자란면 리셋시에도 파괴되지 않는다 
            _battleManagerEntity = battleManagerEntity;
        }

        private void OnDestroy()
        {
            // Destroy runs only while the entity is still enabled, and the field is cleared either
            // way.
            if (_battleManagerEntity != null && _battleManagerEntity.isEnabled)
                _battleManagerEntity.Destroy();
            _battleManagerEntity = null;
        }

        private void OnEnable()
        {
            Party.Open("ArenaBattle", GameEnums.PartyType.PVPOpponent);
            _giveUpButton.gameObject.SetActive(false);
        }

        private void OnGiveUpPressed()
        {
            UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get("ARENA_BATTLE_GIVEUP_CONFIRM"), MsgPopup.ButtonFlag.Cancel | MsgPopup.ButtonFlag.OK, delegate ()
            {
                // Give-up is sent as an input entity tagged with the ArenaBattle context, and the
                // button is then hidden so it can't be pressed a second time.
                Contexts.sharedInstance.input.CreateEntity().AddFFInputEntryBattleGiveUp("ArenaBattle");
                _giveUpButton.gameObject.SetActive(false);
            });

        }
        #region BtnMgrAnyStateCombatListener

        public void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
        {
            _giveUpButton.gameObject.SetActive(true);
        }
        #endregion
    }
}
