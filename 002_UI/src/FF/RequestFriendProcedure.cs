/*
 * Sends a friend request for plGaUID and covers the UI with a loading overlay under the ID
 * "RequestFriend" until the server answers. On success and on failure the overlay is closed first,
 * then a toast is shown, and then callback reports true or false.
 */
using FF;
using GameData.JsonObject;
using UI;
using FF.Types;
using GameData;
using FF.Res;


namespace FF
{
     public class RequestFriendProcedure
     {
		    // 친구 요청 
            public void Run( string plGaUID ,System.Action<bool> callback)
            {
                UIOpener.OpenLoadingUI("RequestFriend");

                Contexts.World.SendFriendSendFrReq(plGaUID,
                (res) =>
                {
                    UIOpener.CloseLoadingUI("RequestFriend");
                    UIOpener.OpenToastMessage("TOASTMSG_FRIEND_ASK_SUCCESS");
                    callback(true);
                },
                (fec) =>
                {
                    UIOpener.CloseLoadingUI("RequestFriend");

                    // These five codes share one toast; any other failure code gets the generic
                    // one.
                    if (fec == "ALREADY_FRIEND" || fec == "ALREADY_SENT" ||
                        fec == "ALREADY_RCVD" || fec == "EXCEEDED_MAX_SEND_COUNT" ||
                        fec == "EXCEEDED_ME_MAX_FR")
                    {
                        UIOpener.OpenToastMessage("TOASTMSG_FRIEND_ASK_FAIL_FULL");
                    }
                    else
                    {
                        UIOpener.OpenToastMessage("TOASTMSG_FRIEND_ASK_FAIL_OTHER");
                    }

                    callback(false);
                }, false);
            }
    }
}
