/*
 * Badges ranking rewards through one aggregate target and one target per ranking, each adding at
 * most one. A ranking shows a badge when any of its reward score types has a finished rank order
 * whose reward has not been taken. The aggregate checks every RankingMain row in game data rather
 * than the constants here, and it stops at the first ranking that qualifies.
 */
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using UnityEngine;

namespace World.Badge {
    public class ContBadgeManagerRanking : ContBadgeManager {

        /// <summary>
        /// These are ranking main IDs that are matched against rankMainID in RankingRewardScoreType
        /// rows. Each per-ranking target ID in CalcContNum picks one of them.
        /// </summary>
        const string RANKING_ID_ROYAL = "RP_ROYAL";
        const string RANKING_ID_UNDERDOG = "RP_UNDERDOG";
        const string RANKING_ID_BAZ = "RP_BAZ";
        const string RANKING_ID_PORT = "RP_PORT";
        const string RANKING_ID_GOLDENDRAGON = "RP_GOLDENDRAGON";
        const string RANKING_ID_DEL = "RP_DEL";
        const string RANKING_ID_FIELD = "FIELD";
        const string RANKING_ID_ABYSS = "ABYSS";
        const string RANKING_ID_ECLIPSE = "ECLIPSE";

        public ContBadgeManagerRanking() : base() {
            this.AddTargetID("c#office#ranking");
            this.AddTargetID("c#office#ranking#royal");
            this.AddTargetID("c#office#ranking#underdog");
            this.AddTargetID("c#office#ranking#baz");
            this.AddTargetID("c#office#ranking#goldendragon");
            this.AddTargetID("c#office#ranking#port");
            this.AddTargetID("c#office#ranking#del");
            this.AddTargetID("c#office#ranking#field");
            this.AddTargetID("c#office#ranking#abyss");
            this.AddTargetID("c#office#ranking#eclipse");
        }
        public override void CalcContNum(string targetID, ref int contNum) {

            // The cases below only add to contNum, so whatever the base call left in it is kept.
            base.CalcContNum(targetID, ref contNum);

            switch (targetID) {
                // Adds one no matter how many rankings qualify, because CheckRankingBadgeDots
                // stops at the first hit.
                case "c#office#ranking":
                    if (CheckRankingBadgeDots())
                        contNum += 1;
                    break;

                case "c#office#ranking#royal":
                    if (CheckRankingBadgeDot(RANKING_ID_ROYAL))
                        contNum += 1;
                    break;

                case "c#office#ranking#underdog":
                    if (CheckRankingBadgeDot(RANKING_ID_UNDERDOG))
                        contNum += 1;
                    break;

                case "c#office#ranking#baz":
                    if (CheckRankingBadgeDot(RANKING_ID_BAZ))
                        contNum += 1;
                    break;

                case "c#office#ranking#port":
                    if (CheckRankingBadgeDot(RANKING_ID_PORT))
                        contNum += 1;
                    break;

                case "c#office#ranking#goldendragon":
                    if (CheckRankingBadgeDot(RANKING_ID_GOLDENDRAGON))
                        contNum += 1;
                    break;

                case "c#office#ranking#del":
                    if (CheckRankingBadgeDot(RANKING_ID_DEL))
                        contNum += 1;
                    break;

                case "c#office#ranking#field":
                    if (CheckRankingBadgeDot(RANKING_ID_FIELD))
                        contNum += 1;
                    break;

                case "c#office#ranking#abyss":
                    if (CheckRankingBadgeDot(RANKING_ID_ABYSS))
                        contNum += 1;
                    break;

                case "c#office#ranking#eclipse":
                    if (CheckRankingBadgeDot(RANKING_ID_ECLIPSE))
                        contNum += 1;
                    break;
                
                // Any ID not listed above goes to the base class's missing-ID handler and adds
                // nothing here.
                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }

        /// <summary>
        /// Returns true if at least one ranking in game data qualifies. With no RankingMain rows it
        /// returns false.
        /// </summary>
        bool CheckRankingBadgeDots() {

            foreach (var rankingMain in Contexts.GameData.GetList<RankingMain>()) {

                if (CheckRankingBadgeDot(rankingMain.id)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Collects every score type for the ranking with List.FindAll, then returns true on the
        /// first one whose order is finished and whose reward is untaken. An unknown ID matches no
        /// rows and gives false.
        /// </summary>
        bool CheckRankingBadgeDot(string mainID) {

            var rankSts = Contexts.GameData.GetList<RankingRewardScoreType>()
                            .FindAll((rrst) => { return rrst.rankMainID == mainID; });

            for (int i = 0; i < rankSts.Count; i++) {

                // Both conditions are needed, so an unfinished order, or a finished one whose
                // reward is already taken, shows no badge.
                if (Contexts.World.IsRankOrderFinished(rankSts[i].rankOrderID)
                    && !Contexts.World.IsRankOrderRewardTaken(rankSts[i].id)) {
                    return true;
                }
            }
            return false;
        }
    }
}
