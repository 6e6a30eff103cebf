/*
 * Lists a unit's passive effect instances by category for inspection. SetUnitData first gathers
 * the instances owned by the unit for the given party. It then adds instances whose owner eid is
 * -1 when they apply to this unit and party. Each category button replaces the parent-type filter
 * and calls UpdateText, which destroys the old rows and creates one row per instance whose parent
 * type is in the filter. The default filter is the same one OnPsvSkillButton sets.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace UI
{

    using UI.ContTest;
    using FF.Res;

    public class ContTestPassiveEffect : T2MenuUI
    {
        public Button psvSkillButton;
        public Button synergyButton;
        public Button hashtagButton;
        public Button gearButton;
        public Button relicButton;
        public Button relicSetButton;
        public Button embassySkillButton;
        public Button embassyBonusSkillButton;
        public Button abyssButton;

        public AnimationButton okButton;

        public Transform listTransform;
        
        int _unitEid;

        List<WorldEntity> _psvEffInstEs;
        /// <summary>
        /// This starting filter matches the passive skill tab, which SetUnitData selects.
        /// </summary>
        List<GameEnums.PassiveEffectParentType> _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.NEW_PASSIVE_SKILL, GameEnums.PassiveEffectParentType.PsvSkillAbnormal };

        protected override void Start()
        {
            base.Start();
            okButton.OnClick.AddListener(Close);
        }

        public void SetUnitData(int unitEid, string partyID)
        {
            _unitEid = unitEid;

            // An instance with no party info is kept for any party; one with party info is kept
            // only when its party ID matches. Destroyed instances are always dropped.
            _psvEffInstEs = Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(_unitEid)
                .Where(instE => (!instE.hasWorldPassiveEffectPartyInfo || instE.worldPassiveEffectPartyInfo.PartyID == partyID) && !instE.isWorldDestroyed).ToList();

            var worldUnitE = Contexts.World.GetEntityWithId(_unitEid);
            // Instances owned by eid -1 are not tied to this unit, so each one is checked before
            // it is added.
            foreach (var instE in Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(-1))
            {
                if (instE.isWorldDestroyed)
                    continue;

                // For ubiquitous parent types, the use type is checked against the unit's game
                // data and the content type against the party ID.
                if (GameEnums.PsvEffHelper.IsPsvEffParentTypeUbiquitous(instE.worldPassiveEffectInst.ParentType))
                {
                    var psvEffData = instE.worldPassiveEffectData.Data;
                    if (GameEnums.PsvEffHelper.IsPsvEffUseTypeValid(psvEffData.UseType, worldUnitE.worldGDUnit.GDUnit) && GameEnums.PsvEffHelper.IsPsvEffContentTypeValid(psvEffData.ContentType, partyID))
                        _psvEffInstEs.Add(instE);
                }
                else
                {
                    // 우선 패시브에 파티ID가 붙는건 embassy bonus skill 이 유일하므로
                    if (!instE.hasWorldPassiveEffectPartyInfo || instE.worldPassiveEffectPartyInfo.PartyID == partyID)
                        _psvEffInstEs.Add(instE);
                }
            }

            UpdateText();

            // Select only highlights the button; it does not call OnPsvSkillButton, so the list
            // keeps whatever filter is current.
            psvSkillButton.Select();
        }

        public void OnPsvSkillButton()
        {
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.NEW_PASSIVE_SKILL, GameEnums.PassiveEffectParentType.PsvSkillAbnormal };
            UpdateText();
        }

        public void OnSynergyButton()
        {
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.SYNERGY };
            UpdateText();
        }

        public void OnHashtagButton()
        {
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.HASHTAG };
            UpdateText();
        }

        public void OnGearButton()
        {
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.GEAR };
            UpdateText();
        }

        public void OnRelicButton()
        {
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.RELIC };
            UpdateText();
        }

        public void OnRelicSetButton()
        {
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.RELIC_SET };
            UpdateText();
        }

        public void OnEmbassySkillButton()
        {
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.EMBASSY_SKILL };
            UpdateText();
        }

        public void OnEmbassyBonusSkillButton()
        {
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() { GameEnums.PassiveEffectParentType.EMBASSY_SKILL_BONUS };
            UpdateText();
        }

        public void OnAbyssButton()
        {
            // The abyss tab groups four parent types into one list.
            _passiveEffectParentTypes = new List<GameEnums.PassiveEffectParentType>() {
                GameEnums.PassiveEffectParentType.ABYSS,
                GameEnums.PassiveEffectParentType.AbyssRuneSet,
                GameEnums.PassiveEffectParentType.AbyssRuneBody,
                GameEnums.PassiveEffectParentType.AbyssPerkRuneSet
            };
            UpdateText();
        }

        void UpdateText()
        {
            //리스트 초기화 - 빈 리스트인 경우, 그리고 리스트는 아닌데 빈 오브젝트
            listTransform.gameObject.DestroyAllChildren();
            
            // The row prefab is loaded again on every rebuild.
            var itemPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Unit/PassiveEffectItem");

            //목록 갱신
            foreach (var instE in _psvEffInstEs.Where(instE => _passiveEffectParentTypes.Contains(instE.worldPassiveEffectInst.ParentType)))
            {
                var go = itemPrefab.CreateInst(listTransform.transform, false);
                go.GetComponent<ContTestPassiveEffectItem>().Init(instE);
            }
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
