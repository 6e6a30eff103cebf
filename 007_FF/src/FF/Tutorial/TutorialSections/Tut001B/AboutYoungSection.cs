using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI.UnitCard;
using UI.Party;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Tutorial.TutorialSections.Tut001B
{
    /// <summary>
    /// During the main battle, freezes time and highlights the in-field unit whose game-data id
    /// equals DEFAULT_UNIT_3, pointing at its party card.
    /// </summary>
    public class AboutYoungSection : TutorialSection
    {
        public GameObject Hole;
        public RectTransform HolePanelRectTransform;
        public GameObject FirstSubsection;
        public GameObject SecondSubsection;
        public RectTransform RectTransform;
        public ManualTargetSelector UnitCardSelector;
        public GameObject Highlight;
        
        
        
        private int _targetUnitEid = -1;
        private Vector3 _unitPosition;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);

            Highlight.SetActive(false);
            RectTransform = GetComponent<RectTransform>();

            _toolkit.GetBattleManagerContext("MainBattle");
            
            // The time rate is captured at Init and restored when the section proceeds, undoing
            // the pause set in IlluminateUnit.
            float gameSpeed = Contexts.Meta.TimeService.GetTimeRate();
            ProceedNextTutorialSectionEvent += (sender, args) =>
            {
                try
                {
                    UnitCardSelector.Deactivate();
                }
                catch(Exception e)
                {
                    TriggerAbortedEvent(e.Message, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AboutYoungSection.cs", 53);
                }
                finally
                {
                    // Restored in finally so time resumes even if deactivating the selector
                    // throws.
                    Contexts.Meta.TimeService.SetTimeRate(gameSpeed);
                }
            };
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            FirstSubsection.SetActive(true);
            SecondSubsection.SetActive(false);

            // Waits frame by frame until the main battle is the active one; its contexts are not
            // read before then.
            while (true)
            {
                if (_toolkit.GetBattleRoot().GetActiveBattleName() == "MainBattle")
                {
                    break;
                }

                yield return null;
            }

            var btlMgrCtx = _toolkit.GetBattleManagerContext("MainBattle");
            
            // Waits for the combat state so the in-field units have been placed.
            while (true)
            {
                if (btlMgrCtx.btlMgrStateEntity.isBtlMgrStateCombat)
                {
                    break;
                }

                yield return null;
            }

            var btlCtx = _toolkit.GetBattleContext("MainBattle");
            // Negative world eids mark empty in-field positions and are skipped.
            var infieldUnitEids = btlCtx.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User).battleDeckInFieldUnits
                .WorldEids.Where(item => item >= 0);

            // Waits until the join cooldown reaches zero before highlighting.
            while (true)
            {
                if (btlCtx.battleDeckUserTimerGlobalJoinCooltime.Value <= 0)
                {
                    break;
                }

                yield return null;
            }
            
            var defUnitId = _toolkit.GetConstant<string>("DEFAULT_UNIT_3");
            int targetId = -1;
            // The last matching unit wins; with no match targetId stays -1.
            foreach (var item in infieldUnitEids)
            {
                var btlUnitE = btlCtx.GetEntityWithBattleUnitWorldEid(item);
                if (btlUnitE.battleGDUnit.GDUnit.id == defUnitId)
                {
                    targetId = btlUnitE.id.Value;
                }
            }

            _targetUnitEid = targetId;
            // Position is computed before highlighting so the hole and highlight start over the
            // unit.
            UpdateTargetUnitPosition();
            IlluminateUnit(targetId);
        }

        public void IlluminateUnit(int unitEid)
        {
            var btlCtx = Contexts.Battle("MainBattle");
            var btlUnitE = btlCtx.GetEntityWithId(unitEid);
            
            FirstSubsection.SetActive(false);
            SecondSubsection.SetActive(true);
            
            SetHolePosition(_unitPosition);
            SetHighlightPosition(_unitPosition);
            Highlight.SetActive(true);

            // A time rate of zero stops the battle while the player reads.
            Contexts.Meta.TimeService.SetTimeRate(0);

            var target = Enumerable.Where(
                    _toolkit.GetBattleSceneUI().transform.Find("BattleSceneUI/MenuWinBase/FieldBattle/Party").gameObject
                        .GetComponent<UI.Party.Party>().UnitCardSlots,
                    item => {
                        if(item == null) return false;
                        var unitCard = item.GetUnitCard();
                        if(unitCard == null) return false;
                        // Party cards carry world units, so the battle unit is matched by its
                        // world eid.
                        if(unitCard.GetUnitEntity().id.Value != btlUnitE.battleUnitWorldEid.Value) return false;
                        return true;
                    })
                .Select(item => item.GetUnitCard())
                .FirstOrDefault();
            try
            {
                UnitCardSelector.SetTarget(target.gameObject);
                UnitCardSelector.Activate();
            }
            catch(Exception e)
            {
                TriggerAbortedEvent(e.Message, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AboutYoungSection.cs", 175);
            }
        }

        public void OnClickFinishButton()
        {
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }
        
        #region Update Target Unit Position
        
        /// <summary>
        /// Runs every frame so the hole and highlight follow the unit as it moves or the camera
        /// shifts.
        /// </summary>
        private void Update()
        {
            UpdateTargetUnitPosition();
        }

        private void UpdateTargetUnitPosition()
        {
            // -1 means no unit has been chosen yet.
            if (_targetUnitEid < 0)
            {
                return;
            }
            var btlCtx = Contexts.Battle("MainBattle");

            var target = btlCtx.ObjLookup.GetGameObject(_targetUnitEid);
            if (target == null)
            {
                return;
            }
            
            var screenPos = GameInst.BattleRoot.battleFieldCamera.WorldToScreenPoint(target.transform.position);
            // Repositioning only happens when the screen point actually changes.
            if (screenPos == _unitPosition)
            {
                return;
            }

            _unitPosition = screenPos;

            OnTargetUnitPositionUpdated();
        }

        private void OnTargetUnitPositionUpdated()
        {
            // Converts the camera's screen point to world space within this section's rect; the
            // null camera suits a screen-space overlay canvas.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(RectTransform, _unitPosition, null, out var worldPosition);
            
            SetHolePosition(worldPosition);
            SetHighlightPosition(worldPosition);
        }
        
        #endregion

        private void SetHolePosition(Vector3 position)
        {
            Hole.transform.position = position;
            // The hole panel is centred-anchored, sized to the whole section and moved to the
            // origin each time the hole moves.
            HolePanelRectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            HolePanelRectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            HolePanelRectTransform.pivot = new Vector2(0f, 0f);
            HolePanelRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, RectTransform.rect.width);
            HolePanelRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, RectTransform.rect.height);

            HolePanelRectTransform.transform.position = Vector3.zero;
        }

        private void SetHighlightPosition(Vector3 position)
        {
            if (Highlight == null)
            {
                return;
            }

            Highlight.transform.position = position;
        }
    }
}
