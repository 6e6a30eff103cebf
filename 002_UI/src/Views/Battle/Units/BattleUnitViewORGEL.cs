/*
 * Defines the ORGEL family of unit views, which differ only in how they answer the ORGEL_EFF1–4
 * and SE_SkillBegin Spine events. The bare ORGEL class adds nothing. CLASSIC, JAZZ_V2, OCEAN_V2
 * and WATERPROOF_V2 each resolve skin-specific effect IDs and attach them to the body, WAR picks
 * left or right variants from the unit's facing direction, and ANGEL layers fixed asset paths on
 * top of CLASSIC. Every override calls the base registration first, so a subclass's handlers are
 * added after its parent's. Several skin classes are empty and inherit their parent's handlers
 * unchanged.
 */
using System;
using DG.Tweening;
using Entitas;
using static FF.EntityView.BattleView;
using Views.ActiveSkill;
using Random = UnityEngine.Random;

namespace Views.Battle.Units {
    /// <summary>
    /// Common base of the family; it overrides nothing, so a unit using this class directly gets
    /// only BattleUnitView's handlers and none of the ORGEL effect events below.
    /// </summary>
    public class BattleUnitViewORGEL : BattleUnitView {
    }


    /// <summary>
    /// Inherits from CLASSIC, so by the time these handlers are added, CLASSIC's handlers for the
    /// same five events (ORGEL_EFF1–4 and SE_SkillBegin) have already been registered through the
    /// base call. Unlike the rest of the family, every path here is a literal rather than a skin
    /// lookup, so the same assets are used whatever the skin.
    /// </summary>
    public class BattleUnitViewORGEL_ANGEL : BattleUnitViewORGEL_CLASSIC {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            // The paths live under Missiles/ and pass the same string as bundle and asset name,
            // matching the convention of the skin-resolved handlers.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF1, () => {
                string assetBundlePath = "Missiles/eff_sound_wave_jazz_1";
                string assetName = "Missiles/eff_sound_wave_jazz_1"; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF2, () => {
                string assetBundlePath = "Missiles/eff_sound_wave_jazz_2";
                string assetName = "Missiles/eff_sound_wave_jazz_2"; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // Where CLASSIC looks up the skin's SE_SkillBegin effect, this handler names a fixed
            // asset from the Skill/ folder.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_SkillBegin, () => {
                string assetBundlePath = "Skill/orgel_angel_sound_wave_4";
                string assetName = "Skill/orgel_angel_sound_wave_4"; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // Two body effects are added for one event, one after the other, both with the
            // BATTLE_ENDED clear type and the same final argument.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF3, () => {
                AddBodyEffect("Skill/orgel_angel_sound_wave_1", "Skill/orgel_angel_sound_wave_1",
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
                AddBodyEffect("Skill/orgel_angel_sound_wave_3", "Skill/orgel_angel_sound_wave_3",
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // EFF4 attaches one fixed Skill/ asset with the same settings as the other handlers.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF4, () => {
                AddBodyEffect("Skill/orgel_angel_sound_wave_2", "Skill/orgel_angel_sound_wave_2",
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });
        }
    }

    /// <summary>
    /// Resolves every effect through GetUnitSkinViewEffectForAction, so the asset shown depends on
    /// the unit's skin; COORDINATING, JUNK_SILVER, VALENTINE and ANGEL derive from this class and
    /// reuse these handlers.
    /// </summary>
    public class BattleUnitViewORGEL_CLASSIC : BattleUnitViewORGEL {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            // EFF1 and EFF2 look up the first and second normal-attack fire effects; each lookup
            // result is used as both bundle path and asset name.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire1");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF2, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire2");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // On skill start the generic SE_SkillBegin action key is looked up rather than an
            // ORGEL-prefixed one.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_SkillBegin, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_SkillBegin");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

           // EFF3 attaches two skill effects in turn, SkillFire1_1 then SkillFire1_2, both
           // resolved for the skin.
           unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF3, () => {
                var assetBundlePath1 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_1");
                string assetName = assetBundlePath1; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath1, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);

                // The second part is attached with its lookup result passed as both arguments, the
                // same bundle-and-name pairing as the first part.
                var assetBundlePath2 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_2");
                AddBodyEffect(assetBundlePath2, assetBundlePath2,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF4, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire2");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });
        }
    }

    /// <summary>
    /// Empty subclass: behaves exactly as CLASSIC for every Spine event.
    /// </summary>
    public class BattleUnitViewORGEL_COORDINATING : BattleUnitViewORGEL_CLASSIC {
    }

    /// <summary>
    /// Empty subclass of WAR, so its effects follow the unit's facing direction.
    /// </summary>
    public class BattleUnitViewORGEL_HUMMING_TR0 : BattleUnitViewORGEL_WAR {
    }

    /// <summary>
    /// Registers the same action keys in the same pattern as CLASSIC but derives from the bare
    /// ORGEL class, so no CLASSIC handlers are registered underneath these.
    /// </summary>
    public class BattleUnitViewORGEL_JAZZ_V2 : BattleUnitViewORGEL {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            // EFF1 and EFF2 resolve the same normal-attack keys CLASSIC uses; what differs between
            // skins comes from the skin lookup.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire1");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF2, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire2");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_SkillBegin, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_SkillBegin");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF3, () => {
                var assetBundlePath1 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_1");
                string assetName1 = assetBundlePath1; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath1, assetName1,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);

                var assetBundlePath2 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_2");
                string assetName2 = assetBundlePath2; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath2, assetName2,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // EFF4 attaches the single SkillFire2 effect; unlike WAR, there is no direction check.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF4, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire2");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });
        }
    }

    /// <summary>
    /// Empty subclass that reuses CLASSIC's handlers unchanged.
    /// </summary>
    public class BattleUnitViewORGEL_JUNK_SILVER : BattleUnitViewORGEL_CLASSIC {
    }

    /// <summary>
    /// Same handler set as JAZZ_V2, again derived straight from ORGEL; a change to one of these
    /// classes does not reach the others.
    /// </summary>
    public class BattleUnitViewORGEL_OCEAN_V2 : BattleUnitViewORGEL {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            // As in JAZZ_V2, every handler resolves its action key against the unit's skin, so the
            // effects shown come from the lookup, not from literals in this code.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire1");
                string assetName = assetBundlePath;

                // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF2, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire2");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_SkillBegin, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_SkillBegin");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // SkillFire1_1 is attached before SkillFire1_2 on the same event.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF3, () => {
                var assetBundlePath1 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_1");
                string assetName1 = assetBundlePath1; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath1, assetName1,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);

                var assetBundlePath2 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_2");
                string assetName2 = assetBundlePath2; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath2, assetName2,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF4, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire2");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });
        }
    }

    /// <summary>
    /// Empty subclass of WAR, inheriting its direction-dependent effects.
    /// </summary>
    public class BattleUnitViewORGEL_THEPIECE_TR0 : BattleUnitViewORGEL_WAR {
    }

    /// <summary>
    /// Empty subclass of CLASSIC.
    /// </summary>
    public class BattleUnitViewORGEL_VALENTINE : BattleUnitViewORGEL_CLASSIC {
    }

    /// <summary>
    /// Each handler here resolves both a left (_L) and a right (_R) variant and attaches one based
    /// on battleFaceDir: LEFT picks _L, and any other value, RIGHT included, picks _R. Both lookups
    /// run on every event, though only one result is used. WAR registers no SE_SkillBegin handler.
    /// </summary>
    public class BattleUnitViewORGEL_WAR : BattleUnitViewORGEL {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            // For example, a unit facing LEFT on EFF1 gets the SE_Orgel_NormalAtkFire1_L effect;
            // if it faces right by the next EFF1, the _R effect is used.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF1, () => {
                var assetBundlePathL = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire1_L");
                var assetBundlePathR = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire1_R");

                // The direction is read when the event fires, not when the handler is registered,
                // so it reflects the unit's current facing.
                if (_entity.battleFaceDir.Value == GameEnums.DirX.LEFT) {
                    AddBodyEffect(assetBundlePathL, assetBundlePathL,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }
                else {
                    AddBodyEffect(assetBundlePathR, assetBundlePathR,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }
            });

            // EFF2 repeats the EFF1 pattern with the second normal-attack keys.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF2, () => {
                var assetBundlePathL = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire2_L");
                var assetBundlePathR = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire2_R");

                if (_entity.battleFaceDir.Value == GameEnums.DirX.LEFT) {
                    AddBodyEffect(assetBundlePathL, assetBundlePathL,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }
                else {
                    AddBodyEffect(assetBundlePathR, assetBundlePathR,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }
            });

            // Only the first skill part is directional; SkillFire1_2 has no left/right variant and
            // is attached after it in either case.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF3, () => {
                var assetBundlePathL = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_1_L");
                var assetBundlePathR = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_1_R");
                if (_entity.battleFaceDir.Value == GameEnums.DirX.LEFT) {
                    AddBodyEffect(assetBundlePathL, assetBundlePathL,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }
                else {
                    AddBodyEffect(assetBundlePathR, assetBundlePathR,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }

                // Placed outside the if/else, so this effect is added for both facings.
                var assetBundlePath2 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_2");
                AddBodyEffect(assetBundlePath2, assetBundlePath2,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // EFF4 makes the same left/right choice for the second skill fire.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF4, () => {
                var assetBundlePathL = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire2_L");
                var assetBundlePathR = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire2_R");
                if (_entity.battleFaceDir.Value == GameEnums.DirX.LEFT) {
                    AddBodyEffect(assetBundlePathL, assetBundlePathL,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }
                else {
                    AddBodyEffect(assetBundlePathR, assetBundlePathR,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }
            });
        }
    }

    /// <summary>
    /// Empty subclass of WAR.
    /// </summary>
    public class BattleUnitViewORGEL_WARSONG_TR0 : BattleUnitViewORGEL_WAR {
    }

    /// <summary>
    /// Another copy of the JAZZ_V2 handler set derived directly from ORGEL; unlike WAR, it has no
    /// direction-based variants.
    /// </summary>
    public class BattleUnitViewORGEL_WATERPROOF_V2 : BattleUnitViewORGEL {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire1");
                string assetName = assetBundlePath;

                // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF2, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_NormalAtkFire2");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // Skill start uses the shared SE_SkillBegin key, as in the other non-WAR variants.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_SkillBegin, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_SkillBegin");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF3, () => {
                var assetBundlePath1 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_1");
                string assetName1 = assetBundlePath1; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath1, assetName1,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);

                var assetBundlePath2 = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire1_2");
                string assetName2 = assetBundlePath2; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath2, assetName2,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.ORGEL_EFF4, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Orgel_SkillFire2");
                string assetName = assetBundlePath; // ORGEL는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });
        }
    }
}
