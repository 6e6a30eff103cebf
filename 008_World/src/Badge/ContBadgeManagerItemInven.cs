/*
 * Computes inventory badge counts for three kinds of target: one "new" ID per item category name,
 * one "new in inventory" ID over every inventory category, and a usable gacha piece total. The new
 * counts tally items that are flagged as newly added and still held. The piece count sums how many
 * whole sets of pieces each piece item allows. Target IDs are built in the constructor and
 * resolved in CalcContNum, either by prefix or by exact match.
 */
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using System;
using UnityEngine;

namespace World.Badge {
    public class ContBadgeManagerItemInven : ContBadgeManager {

        public ContBadgeManagerItemInven() : base() {

            // Category IDs are built from the enum names, so the suffix of each ID registered here
            // parses back with Enum.Parse.
            foreach (var cat in Enum.GetNames(typeof(GameEnums.ItemCategory))) {
                this.AddTargetID("c#inven#new#" + cat);
            }

            this.AddTargetID("c#inven#usable#gachapiece");
            this.AddTargetID("c#inven#new_item_in_inven");
        }

        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);

            if (targetID.StartsWith("c#inven#new#")) {

                var catString = targetID.Substring("c#inven#new#".Length);

                // Enum.Parse throws for a suffix that is not a category name, and there is no
                // fallback here.
                var category = (GameEnums.ItemCategory)Enum.Parse(typeof(GameEnums.ItemCategory), catString);

                foreach (var item in Contexts.GameData.GetList<Item>(category)) {

                    var entity = Contexts.World.GetItemEntity(item.id);

                    // An item counts once only if it is still flagged new and its held count is
                    // above zero, so a new item that has been used up adds nothing.
                    if (entity.worldConfNewAdded.Value && entity.worldInvenItemCount.Value > 0) {
                        contNum += 1;
                    }
                }
            }
            else {

                switch (targetID) {
                    case "c#inven#new_item_in_inven":

                        foreach (var item in Contexts.GameData.GetList<Item>()) {
                            if (GameEnums.ItemCatInfo.IsForInven(item.Category)) {

                                var entity = Contexts.World.GetItemEntity(item.id);

                                if (entity.worldConfNewAdded.Value && entity.worldInvenItemCount.Value > 0) {
                                    contNum += 1;
                                }
                            }
                        }
                        break;

                    case "c#inven#usable#gachapiece":

                        foreach (var item in Contexts.GameData.GetList<Item>()) {
                            if (item.Category == GameEnums.ItemCategory.gachapiece && item.gpCount > 0) {

                                // Integer division floors the result, so 7 held pieces with
                                // gpCount 3 give 2. The gpCount > 0 check above keeps this from
                                // dividing by zero.
                                var pieceCount = Contexts.World.GetInvenItemCount(item.id) / item.gpCount;

                                contNum += pieceCount;
                            }
                        }
                        break;

                    default:
                        HandleTargetIDMissingError(targetID);
                        break;
                }
            }
        }
    }
}
