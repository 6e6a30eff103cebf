using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Views.Components;

namespace Views.Battle
{
    /// <summary>
    /// Shows at most one crowd-control effect at a time. The effect with the highest priority wins.
    /// </summary>
    public class BattleUnitCCEffectComp : BattleViewBase
    {
        private BoundingBoxFollowerComp _boundingBoxFollower;

        /// <summary>
        /// Holds the effect object for each type, found by child name in Awake. Every key must get
        /// a non-null object, because Initialize, Reset and ToggleEff use them directly.
        /// </summary>
        private Dictionary<GameEnums.CCType, GameObject> _ccEffects = new Dictionary<GameEnums.CCType, GameObject>
        {
            {GameEnums.CCType.Stun, null},
            {GameEnums.CCType.Spell, null},
            {GameEnums.CCType.Root, null},
            {GameEnums.CCType.Cage, null},
            {GameEnums.CCType.Airbound, null},
            {GameEnums.CCType.Disarm, null},
            {GameEnums.CCType.Sleep, null},
            {GameEnums.CCType.Charm, null},
            {GameEnums.CCType.Puppertmaster, null},
            {GameEnums.CCType.Fear, null},
            {GameEnums.CCType.Taunt, null},
            {GameEnums.CCType.Silence, null},
            {GameEnums.CCType.PullIn, null}
        };

        /// <summary>
        /// Key order is the display priority: the first active entry wins. Both ToggleEff and
        /// ShowFirstOrderEffect depend on this insertion order, so reordering these lines changes
        /// which effect is shown.
        /// </summary>
        private Dictionary<GameEnums.CCType, bool> _ccEffectToggle = new Dictionary<GameEnums.CCType, bool>
        {
            {GameEnums.CCType.Cage, false},
            {GameEnums.CCType.Airbound, false},
            {GameEnums.CCType.Stun, false},
            {GameEnums.CCType.Sleep, false},
            {GameEnums.CCType.PullIn, false},
            {GameEnums.CCType.Root, false},
            {GameEnums.CCType.Fear, false},
            {GameEnums.CCType.Charm, false},
            {GameEnums.CCType.Puppertmaster, false},
            {GameEnums.CCType.Taunt, false},
            {GameEnums.CCType.Spell, false},
            {GameEnums.CCType.Disarm, false},
            {GameEnums.CCType.Silence, false}
        };

        #region IMonobehavior implementation
        void Awake()
        {
            GameObject effContainer = this.gameObject.FindDeepChild("ccEffCont");

            _ccEffects[GameEnums.CCType.Stun] = effContainer.FindDeepChild("stun");
            _ccEffects[GameEnums.CCType.Spell] = effContainer.FindDeepChild("curse");
            _ccEffects[GameEnums.CCType.Root] = effContainer.FindDeepChild("shackle");
            _ccEffects[GameEnums.CCType.Cage] = effContainer.FindDeepChild("banish");
            _ccEffects[GameEnums.CCType.Airbound] = effContainer.FindDeepChild("airborne");
            _ccEffects[GameEnums.CCType.Sleep] = effContainer.FindDeepChild("sleep");
            _ccEffects[GameEnums.CCType.Disarm] = effContainer.FindDeepChild("disarm");
            _ccEffects[GameEnums.CCType.Charm] = effContainer.FindDeepChild("charm");
            _ccEffects[GameEnums.CCType.Puppertmaster] = effContainer.FindDeepChild("puppet");
            _ccEffects[GameEnums.CCType.Fear] = effContainer.FindDeepChild("fear");
            _ccEffects[GameEnums.CCType.Taunt] = effContainer.FindDeepChild("taunt");
            _ccEffects[GameEnums.CCType.Silence] = effContainer.FindDeepChild("silence");
            _ccEffects[GameEnums.CCType.PullIn] = effContainer.FindDeepChild("grabbed");
        }
        #endregion

        #region IComponentVisitor implementation
        public void Initialize()
        {
            _boundingBoxFollower = GetComponent<BoundingBoxFollowerComp>();

            // Positions are set once. A later change to the bounding box leaves the effects where
            // they were placed.
            foreach (var ccEff in _ccEffects.Values)
            {
                SetPosition(ccEff);
            }
        }

        public override void InitializeBattleView(string battleName)
        {
            _battleName = battleName;
            Contexts.BattleManager(battleName).btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
            Contexts.BattleManager(battleName).btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
        }

        public void Reset()
        {
            foreach (var ccEff in _ccEffects.Values)
            {
                ccEff.SetActive(false);
            }

            // The keys are copied with ToList because writing to the dictionary while enumerating
            // its keys throws.
            foreach (var cc in _ccEffectToggle.Keys.ToList())
            {
                _ccEffectToggle[cc] = false;
            }


            if (string.IsNullOrEmpty(_battleName)) return;

            Contexts.BattleManager(_battleName).btlMgrListenerUIEntity
                ?.RemoveBtlMgrAnyPausedListener(this, true);

            Contexts.BattleManager(_battleName).btlMgrListenerUIEntity
                ?.RemoveBtlMgrAnyUnpausedListener(this, true);

            _battleName = null;
        }
        #endregion

        private void SetPosition(GameObject effObj)
        {
            UnitEffectArtInfo uArt = effObj.GetComponent<UnitEffectArtInfo>();

            Vector2 vExtents = _boundingBoxFollower.GetBoundingBoxExtentsInLS(BoundingBoxFollowerComp.BOX_BOUND) * 2;
            Vector2 center = new Vector2
            {
                x = uArt.Anchor.x * vExtents.x,
                y = uArt.Anchor.y * vExtents.y,
            };
            effObj.transform.localPosition = center;
        }

        public void ToggleEff(GameEnums.CCType ccType, bool toggleOn)
        {
            // Types missing from the priority table are ignored.
            if (!_ccEffectToggle.ContainsKey(ccType))
            {
                return;
            }

            _ccEffectToggle[ccType] = toggleOn;
            if (!toggleOn)
            {
                // When an effect turns off, the highest-priority one still active takes its place.
                _ccEffects[ccType].SetActive(false);
                ShowFirstOrderEffect();
            }
            else
            {
                // This check can never return, since the entry just set is true.
                if (!_ccEffectToggle.Values.Any(t => t))
                {
                    return;
                }

                bool firstOderExists = false;

                // Walks the types in priority order. If an active type with higher priority comes
                // before ccType, the method returns and the new effect stays hidden.
                foreach (var t in _ccEffectToggle.Keys)
                {
                    if (!_ccEffectToggle[t])
                    {
                        continue;
                    }

                    if (t != ccType)
                    {
                        // Once ccType has been shown, every active type with lower priority is
                        // hidden.
                        if (firstOderExists)
                            _ccEffects[t].SetActive(false);
                        else
                            return;
                    }

                    if (t == ccType)
                    {
                        _ccEffects[ccType].SetActive(true);
                        firstOderExists = true;
                    }
                }
            }
        }

        private void ShowFirstOrderEffect()
        {
            // This only shows an effect. Callers must hide the others first.
            foreach (var cc in _ccEffectToggle.Keys)
            {
                if (!_ccEffectToggle[cc])
                {
                    continue;
                }

                _ccEffects[cc].SetActive(true);
                return;
            }
        }
    }
}
