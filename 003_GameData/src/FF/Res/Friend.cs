/*
 * Friend links two player ids with daily sent and received point counters for each side, plus a
 * raw connection state. The other types wrap friend lists, recommendations, player search results,
 * or one Friend record for each friend action. MakeUIDKey gives an order-independent key for a
 * pair, and ConnState turns the stored int into the GameEnums value.
 */
using System;
using FF.Types;
using UnityEngine;
using GEnums = GameEnums;

namespace FF.Res
{
	[System.Serializable]
	public class Friend
	{
        public string plGaUID1;
        public string plGaUID2;

        public int pointDaySentBy1;
        public int pointDaySentBy2;
        public int pointDayRcvdBy1;
        public int pointDayRcvdBy2;


        /// <summary>
        /// Orders the ids by ordinal compare so both argument orders give one key: ("b", "a") and
        /// ("a", "b") both yield "a_b", and equal ids give "a_a".
        /// </summary>
        public static string MakeUIDKey(string uid1, string uid2)
        {
            return string.Compare(uid1, uid2, StringComparison.Ordinal) <= 0 ? uid1 + "_" + uid2 : uid2 + "_" + uid1;
        }


        /// <summary>
        /// Joins the ids in stored order, so it equals MakeUIDKey(plGaUID1, plGaUID2) only when
        /// plGaUID1 sorts ordinally at or before plGaUID2.
        /// </summary>
        public string UIDKey
        {
            get { return plGaUID1 + "_" + plGaUID2; }
        }


        /// <summary>
        /// Returns plGaUID1 whenever it differs from myPlGaUID, so an id that matches neither side
        /// also yields plGaUID1.
        /// </summary>
        public string GetOtherGaUID(string myPlGaUID)
        {
            return this.plGaUID1 != myPlGaUID ? plGaUID1 : plGaUID2;
        }

        [SerializeField]
        private int connState;
        public GEnums.FriendConnState ConnState
        {
            get
            {
                // An int that is not a defined FriendConnState member maps to NULL_VAL instead of
                // an undefined enum value.
                return Enum.IsDefined(typeof(GEnums.FriendConnState), connState) ? (GEnums.FriendConnState)connState : GEnums.FriendConnState.NULL_VAL;
            }
        }
    }


	[System.Serializable]
    public class FrReco
    {
        public int listDay;
        public System.Collections.Generic.List<string> plGaUIDs;
    }

	[System.Serializable]
	public class FriendQueryFriends: FuncResBase
	{
        public FrReco frReco;
        public System.Collections.Generic.List<Friend> friends;
    }

	/// <summary>
	/// Shared base for the single-friend action types below, whose only data is this Friend record
	/// unless they add fields of their own.
	/// </summary>
	[System.Serializable]
	public class FriendActionBase: FuncResBase
	{
        public Friend friend;
    }

	[System.Serializable]
	public class FriendSendFrReq: FriendActionBase
	{

    }

	[System.Serializable]
	public class FriendAcceptFrReq: FriendActionBase
	{

    }

	[System.Serializable]
	public class FriendCancelFrReq: FriendActionBase
	{

    }

	[System.Serializable]
	public class FriendRejectFrReq: FriendActionBase
	{

    }

	[System.Serializable]
	public class FriendUnfriend: FriendActionBase
	{

    }

	[System.Serializable]
	public class FriendSendFrPoint: FriendActionBase
	{

    }

	[System.Serializable]
	public class FriendReceiveFrPoint: FriendActionBase
	{
        public System.Collections.Generic.List<AddValuResult> addValuResults;
        
        public Social.FrPoint frPoint;

    }

	[System.Serializable]
	public class FriendRefreshFrRecoV2: FuncResBase
	{
        public FrReco frReco;
    }

	[System.Serializable]
	public class FriendSendRcvAllFrPoints: FuncResWithAddValuRes
	{

        public System.Collections.Generic.List<Friend> friends;
        
        public Social.FrPoint frPoint;
        
        public int pointAdded;
    }

	[System.Serializable]
	public class FriendAcceptAllFrReqs: FuncResBase
	{
        public System.Collections.Generic.List<Friend> friends;
    }

	[System.Serializable]
	public class FriendRejectAllFrReqs: FuncResBase
	{
        public System.Collections.Generic.List<Friend> friends;
    }

	[System.Serializable]
	public class FriendSearch: FuncResWithAddValuRes
	{
        public System.Collections.Generic.List<PlayerInfo> plInfos;
    }
}
