/*
 * Badges mail. One target takes a receivable count directly from the world context. The other
 * counts mail-to-all entries through the base class's open-content helper. For each mail-to-all
 * entry, the open ID is rebuilt from feature, instance and loop index, its message state is looked
 * up, and the game opera message decides which user-action flag applies.
 */
using FF.GameOpera.JsonObject;
using GameData.JsonObject;

namespace World.Badge {
    public class ContBadgeManagerMail : ContBadgeManager {

        public ContBadgeManagerMail() : base() {
            this.AddTargetID("c#mail#valu");
            this.AddTargetID("c#mail#mailtoall#valu");
        }
        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);

            switch (targetID) {
                case "c#mail#valu":
                    contNum = Contexts.World.GetMailValuToRcvCount();
                    break;

                case "c#mail#mailtoall#valu":
                    contNum += GetCMailToAllCount();
                    break;

                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }

        int GetCMailToAllCount() {

            // The predicate is passed in the fourth argument position, while the shop and dungeon
            // managers pass theirs in the third.
            return GetContOpenPlayableCount(
                ContOpenFeat.MailToAll,
                0,
                null,
                (coE) => {

                    var openI = coE.ContOpen;
                    var timeS = coE.startContOpenTimeState;

                    // The open ID includes the loop index of the entry's start time state, so each
                    // loop looks up its own instance entity and message state.
                    var openID = ContOpenBase.OpenIDFor(openI.Feature, openI.instID, timeS.LoopIdx);

                    var openE = Contexts.World.GetCOInstEntity(openID);
                    var msgSE = Contexts.World.GetMsgStateEntity(openE.worldContOpenOpenID.Value);

                    // この待機イベント（メール）が起動するべきか問い合わせ、内容を見付けてトップのメール数を加算させる

                    var gameOpHash = Contexts.Start.GameOperaHashForNow;
                    var gameOpera = Contexts.Start.Server.GetGameOpera(gameOpHash);

                    var message = gameOpera.GetMsgCont(openI.cmTypeID);

                    // メッセージの値が非表示でないなら、その値による状態を取る
                    if (message.HasMessageValu()) {
                        return !msgSE.worldMsgMgrMsgState.UserActioned;
                    }
                    // 値として存在しないなら、存在しないなりのメッセージ状態を取る
                    return !msgSE.worldMsgMgrMsgState.UserActionedEmptyValu;
                });
        }
    }
}
