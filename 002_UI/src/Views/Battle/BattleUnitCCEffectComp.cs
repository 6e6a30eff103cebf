/*
 * Shows one crowd-control effect at a time for a unit, choosing among overlapping effects by
 * priority. Awake maps each CC type to a named child of ccEffCont. Initialize places each effect
 * from its UnitEffectArtInfo anchor on the bounding box. ToggleEff records each type's on/off
 * state and shows the highest-priority type that is on, where priority is the order in which the
 * toggle dictionary's keys are walked. Reset hides every effect, clears every toggle and removes
 * the pause listeners that InitializeBattleView added.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Views.Components;

namespace Views.Battle
{
    public class BattleUnitCCEffectComp : BattleViewBase
    {
        private BoundingBoxFollowerComp _boundingBoxFollower;

        /// <summary>
        /// Filled in Awake. Initialize, Reset and ToggleEff use each value directly, so every key
        /// needs a child object.
        /// </summary>
        private Dictionary<GameEnums.CCType, GameObject> _ccEffects = new Dictionary<GameEnums.CCType, GameObject>
        {
            {GameEnums.CCType.STUN, null},
            {GameEnums.CCType.Spell, null},
            {GameEnums.CCType.SHACKLE, null},
            {GameEnums.CCType.Cage, null},
            {GameEnums.CCType.AIRBORNE, null},
            {GameEnums.CCType.DISARM, null},
            {GameEnums.CCType.SLEEP, null},
            {GameEnums.CCType.CHARM, null},
            {GameEnums.CCType.PUPPET, null},
            {GameEnums.CCType.FEAR, null},
            {GameEnums.CCType.TAUNT, null},
            {GameEnums.CCType.SILENCE, null},
            {GameEnums.CCType.GRABBED, null}
        };

        /// <summary>
        /// Records which CC types are on. The loops below treat the enumeration order of these keys
        /// as display priority, highest first, and ToggleEff ignores any type missing here.
        /// </summary>
        private Dictionary<GameEnums.CCType, bool> _ccEffectToggle = new Dictionary<GameEnums.CCType, bool>
        {
            {GameEnums.CCType.Cage, false},
            {GameEnums.CCType.AIRBORNE, false},
            {GameEnums.CCType.STUN, false},
            {GameEnums.CCType.SLEEP, false},
            {GameEnums.CCType.GRABBED, false},
            {GameEnums.CCType.SHACKLE, false},
            {GameEnums.CCType.FEAR, false},
            {GameEnums.CCType.CHARM, false},
            {GameEnums.CCType.PUPPET, false},
            {GameEnums.CCType.TAUNT, false},
            {GameEnums.CCType.Spell, false},
            {GameEnums.CCType.DISARM, false},
            {GameEnums.CCType.SILENCE, false}
        };

        #region IMonobehavior implementation
        void Awake()
        {
            GameObject effContainer = this.gameObject.FindDeepChild("ccEffCont");

            _ccEffects[GameEnums.CCType.STUN] = effContainer.FindDeepChild("stun");
            _ccEffects[GameEnums.CCType.Spell] = effContainer.FindDeepChild("curse");
            _ccEffects[GameEnums.CCType.SHACKLE] = effContainer.FindDeepChild("shackle");
            _ccEffects[GameEnums.CCType.Cage] = effContainer.FindDeepChild("banish");
            _ccEffects[GameEnums.CCType.AIRBORNE] = effContainer.FindDeepChild("airborne");
            _ccEffects[GameEnums.CCType.SLEEP] = effContainer.FindDeepChild("sleep");
            _ccEffects[GameEnums.CCType.DISARM] = effContainer.FindDeepChild("disarm");
            _ccEffects[GameEnums.CCType.CHARM] = effContainer.FindDeepChild("charm");
            _ccEffects[GameEnums.CCType.PUPPET] = effContainer.FindDeepChild("puppet");
            _ccEffects[GameEnums.CCType.FEAR] = effContainer.FindDeepChild("fear");
            _ccEffects[GameEnums.CCType.TAUNT] = effContainer.FindDeepChild("taunt");
            _ccEffects[GameEnums.CCType.SILENCE] = effContainer.FindDeepChild("silence");
            _ccEffects[GameEnums.CCType.GRABBED] = effContainer.FindDeepChild("grabbed");
        }
        #endregion

        #region IComponentVisitor implementation
        public void Initialize()
        {
            _boundingBoxFollower = GetComponent<BoundingBoxFollowerComp>();

            foreach (var ccEff in _ccEffects.Values)
            {
                // Only sets position; unlike the buff and debuff effects, CC effects are not
                // scaled to body size.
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

            // The keys are copied with ToList, so the loop does not enumerate the dictionary it
            // writes to.
            foreach (var cc in _ccEffectToggle.Keys.ToList())
            {
                _ccEffectToggle[cc] = false;
            }


            // Unregistering is skipped when no battle name is stored, either before
            // InitializeBattleView or on a second Reset.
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
            // Types absent from the toggle table are ignored.
            if (!_ccEffectToggle.ContainsKey(ccType))
            {
                return;
            }

            _ccEffectToggle[ccType] = toggleOn;
            if (!toggleOn)
            {
                // Turning a type off hides its own object, then shows the highest-priority type
                // that is still on.
                _ccEffects[ccType].SetActive(false);
                ShowFirstOrderEffect();
            }
            else
            {
                if (!_ccEffectToggle.Values.Any(t => t))
                {
                    return;
                }

                bool firstOderExists = false;

                // Walks in priority order. An active type before ccType is the one showing, so the
                // method returns and ccType stays recorded but hidden. Once ccType is shown, every
                // active type after it is hidden. Example: with STUN on, turning Cage on reaches
                // Cage first, so Cage shows and STUN is hidden; with Cage on, turning STUN on
                // returns at Cage.
                foreach (var t in _ccEffectToggle.Keys)
                {
                    if (!_ccEffectToggle[t])
                    {
                        continue;
                    }

                    if (t != ccType)
                    {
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
            // Stops at the first active type in key order; if no type is active, nothing is shown.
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
