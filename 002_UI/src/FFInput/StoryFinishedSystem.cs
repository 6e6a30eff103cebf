/*
 * Chains the main battle's story sequence when a story-finished input arrives, and edits the
 * default party's unit slots to match the story. Execute takes the single input and clears the
 * story-started mark. It then either starts the next chapter-one story, or queues a finish event
 * and switches the state to combat. The party helpers build a new list of unit entity ids and pass
 * it to CallPartySetUnits, with -1 filling any slot that has no unit.
 */
using System.Collections.Generic;
using Controllers;
using Entitas;
using GameEnums;
using System.Linq;

namespace FFInput {
    public partial class StoryFinishedSystem : ReactiveSystem<InputEntity> {
        public StoryFinishedSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputStoryFinished);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputStoryFinished;
        }

        /// <summary>
        /// Battle stories get false as the third story-started argument and an immediate
        /// NonBattle-to-Combat transition with 0f. Other stories get true and no transition, and
        /// finishPrev is passed through unchanged.
        /// </summary>
        void StartStory(string storyID, bool battle, bool finishPrev) {
            BattleManagerContext btlMgrContxt = Contexts.BattleManager("MainBattle");
            if (battle) {
                btlMgrContxt.btlMgrStateEntity.ReplaceBtlMgrStoryStarted(storyID, finishPrev, false);
                btlMgrContxt.btlMgrStateEntity.ReplaceBtlMgrStateTransition(BattleState.NonBattle, BattleState.Combat, 0f);
            } else {
                btlMgrContxt.btlMgrStateEntity.ReplaceBtlMgrStoryStarted(storyID, finishPrev, true);
            }
        }

        void AddUnitToDefaultParty(string unitTypeID, int index) {
            string defaultPartyType = PartyType.Default.ToString();
            WorldEntity partyEntity = Contexts.WorldInstService.GetUserParty(defaultPartyType);
            // Works on a copy, so the party component's own list changes only through
            // CallPartySetUnits.
            List<int> oldUnitEids = new List<int>(partyEntity.worldPartyUnitEids.Value);

            // Takes the first world unit whose game-data id matches, so with several units of that
            // type, group order decides which one is used.
            WorldEntity ue = (from WorldEntity entity in Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).AsEnumerable()
                              where entity.worldGDUnit.GDUnit.id_s == unitTypeID
                              select entity).FirstOrDefault();
            // A missing unit, or one already in the party, leaves everything unchanged. Otherwise
            // the unit overwrites whatever sat at index, which must lie inside the list or the
            // indexer throws.
            if (ue != null && !oldUnitEids.Contains(ue.id.Value)) {
                oldUnitEids[index] = ue.id.Value;
                CallPartySetUnits(partyEntity, oldUnitEids);
            }
        }

        /// <summary>
        /// Builds a fresh ten-slot list instead of editing the current party, so any slot not named
        /// in unitSlots becomes -1. Example: {"A": 0, "B": 3} gives [idA, -1, -1, idB, -1, ...]. A
        /// type with no owned unit leaves its slot at -1, and an index outside 0 to 9 throws.
        /// </summary>
        void ForceSetDefaultParty(Dictionary<string, int> unitSlots) {
            string defaultPartyType = PartyType.Default.ToString();
            WorldEntity partyEntity = Contexts.WorldInstService.GetUserParty(defaultPartyType);
            var usrUnits = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid);
            List<int> unitEids = new List<int>();
            int MaxPartyUnits = 10;
            for (int i = 0; i < MaxPartyUnits; i++) {
                unitEids.Add(-1);
            }
            for (int i = 0; i < unitSlots.Count; i++) {
                var unitSlot = unitSlots.ToList()[i];
                string unitTypeID = unitSlot.Key;
                int index = unitSlot.Value;
                WorldEntity ue = (from WorldEntity entity in usrUnits.AsEnumerable()
                                  where entity.worldGDUnit.GDUnit.id_s == unitTypeID
                                  select entity).FirstOrDefault();
                if (ue != null) {
                    unitEids[index] = ue.id.Value;
                }
            }
            if (unitEids.Count > 0) {
                CallPartySetUnits(partyEntity, unitEids);
            }
        }

        /// <summary>
        /// Clears only the first slot holding a unit of the given type, and skips slots whose id
        /// has no entity; if no slot matches, no call is made.
        /// </summary>
        public static void RemoveUnitFromDefaultParty(string unitTypeID) {
            string defaultPartyType = PartyType.Default.ToString();
            WorldEntity partyEntity = Contexts.WorldInstService.GetUserParty(defaultPartyType);
            var unitEids = new List<int>(partyEntity.worldPartyUnitEids.Value);
            int index = -1;
            for (int i = 0; i < unitEids.Count; i++) {
                WorldEntity ue = Contexts.World.GetEntityWithId(unitEids[i]);
                if (ue != null && ue.worldGDUnit.GDUnit.id_s == unitTypeID) {
                    index = i;
                    break;
                }
            }
            if (index == -1) {
                return;
            }
            unitEids[index] = -1;
            CallPartySetUnits(partyEntity, unitEids);
        }

        void SwitchUnitsInParty(string unitID1, string unitID2) {
            string defaultPartyType = PartyType.Default.ToString();
            WorldEntity partyEntity = Contexts.WorldInstService.GetUserParty(defaultPartyType);
            var unitEids = new List<int>(partyEntity.worldPartyUnitEids.Value);
            int index1 = -1;
            int index2 = -1;
            // Each match overwrites its index, so the last matching slot is used for each type.
            // Because of the else-if, passing the same type twice never sets index2, and no swap
            // happens.
            for (int i = 0; i < unitEids.Count; i++) {
                WorldEntity ue = Contexts.World.GetEntityWithId(unitEids[i]);
                if (ue != null && ue.worldGDUnit.GDUnit.id_s == unitID1) {
                    index1 = i;
                } else if (ue != null && ue.worldGDUnit.GDUnit.id_s == unitID2) {
                    index2 = i;
                }
            }
            if (index1 == -1 || index2 == -1) {
                return;
            }
            // Example: slots [a, b, c], with unitID1 the type of c and unitID2 the type of a, give
            // index1 2 and index2 0, so the list becomes [c, b, a].
            int tempV = unitEids[index1];
            int tempV2 = unitEids[index2];
            unitEids[index1] = tempV2;
            unitEids[index2] = tempV;
            CallPartySetUnits(partyEntity, unitEids);
        }
        protected override void Execute(List<InputEntity> entities) {
            // SingleEntity requires exactly one collected input; Entitas throws otherwise.
            var entity = entities.SingleEntity();
            if (entity.fFInputStoryFinished.FromMainBattle) {
                BattleManagerContext btlMgrContxt = Contexts.BattleManager("MainBattle");
                if (btlMgrContxt.isBtlMgrState) {
                    // Remove StoryStarted component!! in btlMgrState
                    btlMgrContxt.btlMgrStateEntity.RemoveBtlMgrStoryStarted();
                    string storyID = entity.fFInputStoryFinished.StoryID;
                    bool isSkippedStory = entity.fFInputStoryFinished.Skipped;
                    // Chapter-one stories run as a chain 01, 02, 04, 05. Skipping any of them, or
                    // finishing 05, ends the chain by putting YOUNG_CLASSIC in slot 2 and starting
                    // the battle story.
                    if (storyID == "StoryCh01_01_R" ||
                       storyID == "StoryCh01_02_R" ||
                       storyID == "StoryCh01_04_R" ||
                       storyID == "StoryCh01_05_R") {
                        if (isSkippedStory || storyID == "StoryCh01_05_R") {
                            AddUnitToDefaultParty("YOUNG_CLASSIC", 2);
                            StartStory("StoryCh02_04_Battle", true, true);
                            SDKHelper.Instance.LogEvent("tutorial progress", "tutorial0", true);
                        } else if (storyID == "StoryCh01_01_R") {
                            StartStory("StoryCh01_02_R", false, true);
                        } else if (storyID == "StoryCh01_02_R") {
                            StartStory("StoryCh01_04_R", false, true);
                        } else if (storyID == "StoryCh01_04_R") {
                            StartStory("StoryCh01_05_R", false, true);
                        }
                    } else {
                        // Any other story queues a pending finish event with its id and moves the
                        // state from NonBattle to Combat; StoryCh01_06_R first takes YOUNG_CLASSIC
                        // out of the party.
                        if (storyID == "StoryCh01_06_R") {
                            RemoveUnitFromDefaultParty("YOUNG_CLASSIC");
                        }
                        // This uses Add rather than Replace, so Entitas throws if a pending finish
                        // event is already on the state entity.
                        btlMgrContxt.btlMgrStateEntity.AddBtlMgrEventStoryFinishPending(storyID);
                        btlMgrContxt.btlMgrStateEntity.ReplaceBtlMgrStateTransition(BattleState.NonBattle, BattleState.Combat, 0f);
                    }
                }
            }
        }
    }
}
