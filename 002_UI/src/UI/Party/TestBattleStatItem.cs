/*
 * Shows one battle unit's live stats as text in a test panel, identified by a world entity id and
 * a battle name. Setup stores those, zeroes the cached values and puts placeholder dashes in the
 * labels; Update then calls UpdateStats every frame. UpdateStats finds the unit in the named
 * battle context and, while the unit is in combat, reads its final stats, rewriting a label only
 * when the value differs from its cached copy. The unit name and starting max HP are filled in
 * once, on the first in-combat frame after Setup.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Sirenix.OdinInspector;
using Utilities;

namespace UI.Party {
    public class TestBattleStatItem : MonoBehaviour {

        public LocalizedText unitNameText;           // 대상 유닛의 표 이름.
        public LocalizedText adText;                 // 물리 공격력.
        public LocalizedText apText;                 // 마법 공격력.
        public LocalizedText adDefText;              // 물리 저항력.
        public LocalizedText apDefText;              // 마법 저항력.
        public LocalizedText hpText;                 // 체력.
        public LocalizedText atkSpdText;             // 공격 속도.
        public LocalizedText cooltimeText;           // 궁극기 쿨타임.
        public LocalizedText mspdText;               // 유닛 이동 속도.
        public LocalizedText crirText;               // 치명타.
        public LocalizedText adDodText;              // 물리 회피율.
        public LocalizedText apDodText;              // 마법 회피율.
        public LocalizedText ccText;                 // CC 상태. 스턴 여부만 표시.
        public LocalizedText shieldText;             // 보호막.
        public LocalizedText adHitText;             // 물리 명중률.
        public LocalizedText apHitText;             // 마법 명중률.

        public GameObject shieldPanel;


        /// <summary>
        /// Last values written to the labels, compared each frame so SetText runs only when a value
        /// changes.
        /// </summary>
        int _ad;
        int _ap;
        long _hp;
        int _adDef;
        int _apDef;
        float _atkDelay;
        float _cooltime;
        float _mspd;
        float _crir;
        float _adDod;
        float _apDod;
        float _adHit;
        float _apHit;
        bool _stunned;

        /// <summary>
        /// Max HP shown after the slash in the HP label; the dead path and the current-HP path both
        /// read it.
        /// </summary>
        long _maxHP;

        int _unitWorldEid;
        string _battleName;

        /// <summary>
        /// Set by Setup and cleared on the first in-combat frame, which fills in the unit name and
        /// seeds _maxHP.
        /// </summary>
        bool _settingUp;

        /// <summary>
        /// Can be called again to point the item at another unit; setting _settingUp again makes
        /// the next in-combat frame refill the name.
        /// </summary>
        public void Setup(int unitEid, string battleName) {
            _settingUp = true;
            _unitWorldEid = unitEid;
            _battleName = battleName;

            ResetText();
        }

        /// <summary>
        /// Zeroing the caches makes any first nonzero stat differ from its cache, so it gets
        /// written; a stat that reads exactly zero keeps its dash until it changes. shieldText,
        /// shieldPanel and _stunned are left as they are.
        /// </summary>
        void ResetText() {
            _ad = 0;
            _ap = 0;
            _adDef = 0;
            _apDef = 0;
            _hp = 0;
            _atkDelay = 0;
            _cooltime = 0;
            _mspd = 0;
            _crir = 0;
            _adDod = 0;
            _apDod = 0;
            _adHit = 0;
            _apHit = 0;
            _maxHP = 0;

            unitNameText.SetText( "<없음>" );
            adText.SetText( "-" );
            apText.SetText( "-" );
            adDefText.SetText( "-" );
            apDefText.SetText( "-" );
            hpText.SetText( "-" );
            atkSpdText.SetText( "-" );
            cooltimeText.SetText( "-" );
            mspdText.SetText( "-" );
            crirText.SetText( "-" );
            adDodText.SetText( "-" );
            apDodText.SetText( "-" );
            adHitText.SetText( "-" );
            apHitText.SetText( "-" );
            ccText.SetText( "-" );
        }

        /// <summary>
        /// Early returns run in order: no world id, no logic service, then not in combat. The dead
        /// check comes before the combat check, so a dead unit still gets its HP label set when the
        /// method stops there.
        /// </summary>
        void UpdateStats() {
            // 월드 타입이면 없는 정보기 때문에 바로 리턴.
            if ( _unitWorldEid <= 0 ) { return; }

            var btlContext = Contexts.Battle( _battleName );

            // 전투중이 아니면 갱신할 게 없기 때문에 바로 리턴.
            if ( !btlContext.hasBattleLogicService ) { return; }

            var entity      = btlContext.GetEntityWithBattleUnitWorldEid( _unitWorldEid );
            var logicService   = btlContext.LogicService;

            bool isDead = logicService.IsBtlObjDead( entity );
            // Written every frame while the unit is dead, using the cached max HP.
            if ( isDead ) {
                hpText.SetText( "0/" + _maxHP );
            }

            if ( !logicService.IsBtlUnitInCombat( entity ) ) { return; }

            // Seeding _maxHP here means the max-HP check below does not fire on this frame; the HP
            // block writes the label instead, because _hp still differs. E.g. current 800, max
            // 1000 gives "800/1000".
            if ( _settingUp )
            {
                _settingUp = false;

                unitNameText.SetText( entity.battleGDUnit.GDUnit.FamilyNameTextID );

                _maxHP = entity.battleFinalStatHP.Value;
            }
            
            // When max HP changes later, the label is rebuilt with the current HP cached on an
            // earlier frame; if current HP also changed, the HP block below overwrites it. E.g.
            // max 1000 rising to 1200 with _hp 800 shows "800/1200".
            ObscuredLong maxHP = entity.battleFinalStatHP.Value;
            if ( _maxHP != maxHP )
            {
                _maxHP = maxHP;
                hpText.SetText( $"{_hp}/{maxHP}" );
            }

            // Integer stats go through FFInteger.FloorToInteger before the comparison, so only
            // changes that alter the converted int update the label.
            int ad = FFInteger.FloorToInteger( entity.battleFinalStatAD.Value );
            if ( _ad != ad ) {
                _ad = ad;
                adText.SetText( ad.ToString() );
            }

            int ap = FFInteger.FloorToInteger( entity.battleFinalStatAP.Value );
            if ( _ap != ap ) {
                _ap = ap;
                apText.SetText( ap.ToString() );
            }

            int adDef = FFInteger.FloorToInteger( entity.battleFinalStatADDef.Value );
            if ( _adDef != adDef ) {
                _adDef = adDef;
                adDefText.SetText( adDef.ToString() );
            }

            int apDef = FFInteger.FloorToInteger( entity.battleFinalStatAPDef.Value );
            if ( _apDef != apDef ) {
                _apDef = apDef;
                apDefText.SetText( apDef.ToString() );
            }

            ObscuredLong hpAmount = entity.battleCurHP.Value;
            if ( _hp != hpAmount ) {
                _hp = hpAmount;
                hpText.SetText( $"{hpAmount}/{_maxHP}" );
            }

            // Shown as attacks per second, the reciprocal of the delay with three decimals; e.g. a
            // delay of 0.8 shows "1.250회/초".
            ObscuredFloat atkDelay = entity.battleFinalStatAtkDelay.Value;
            if ( _atkDelay != atkDelay ) {
                _atkDelay = atkDelay;
                atkSpdText.SetText( $"{( 1.0f / atkDelay ).ToString( "F3" )}회/초" );
            }

            ObscuredFloat cooltime = entity.battleFinalStatCooltime.Value;
            if ( _cooltime != cooltime ) {
                _cooltime = cooltime;
                cooltimeText.SetText( $"{cooltime.ToString( "F2" )}" );
            }

            ObscuredFloat mspd = entity.battleFinalStatMoveSpeed.Value;
            if ( _mspd != mspd ) {
                _mspd = mspd;
                mspdText.SetText( $"{mspd:F2}" );
            }

            // Crit, dodge and hit rates are printed as stored, with two decimals and a percent
            // sign and no scaling; e.g. 12.5 shows "12.50%".
            ObscuredFloat crir = entity.battleFinalStatCriRate.Value;
            if ( _crir != crir ) {
                _crir = crir;
                crirText.SetText( $"{crir:F2}%" );
            }

            ObscuredFloat adDod = entity.battleFinalStatADDod.Value;
            if ( _adDod != adDod ) {
                _adDod = adDod;
                adDodText.SetText( $"{adDod:F2}%" );
            }

            ObscuredFloat apDod = entity.battleFinalStatAPDod.Value;
            if ( _apDod != apDod ) {
                _apDod = apDod;
                apDodText.SetText( $"{apDod:F2}%" );
            }

            ObscuredFloat hitAD = entity.battleFinalStatADHit.Value;
            if ( _adHit != hitAD ) {
                _adHit = hitAD;
                adHitText.SetText( $"{hitAD:F2}%" );
            }

            ObscuredFloat hitAP = entity.battleFinalStatAPHit.Value;
            if ( _apHit != hitAP ) {
                _apHit = hitAP;
                apHitText.SetText( $"{hitAP:F2}%" );
            }

            // The label switches between "스턴" and a dash only when the stun state flips.
            bool stunned = btlContext.LogicService.IsBtlUnitCCStunned( entity );
            if ( _stunned != stunned ) {
                _stunned = stunned;
                ccText.SetText( _stunned ? "스턴" : "-" );
            }

            // Unlike the other stats, the panel visibility and the current/max shield totals are
            // set every frame without a change check.
            bool hasShield = btlContext.LogicService.HasShield( entity );
            shieldPanel.SetActive( hasShield );
            if ( hasShield ) {
                shieldText.SetText( $"{entity.battleUnitShieldTotalCurHP.Value}/{entity.battleUnitShieldTotalMaxHP.Value}" );
            }
        }



        void Update() {
            UpdateStats();
        }
    }
}
