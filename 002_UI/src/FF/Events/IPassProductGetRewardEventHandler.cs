/*
 * Event interface for claiming pass rewards at a sub level, either with both free and paid custom
 * lists or with paid only; each call takes a completion Action.
 */
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;
using UI.Shop.MarketTab_02;

namespace FF.Events
{
    public interface IPassProductGetRewardEventHandler : IEventSystemHandler
    {
        void GetAllReward(int subLv, bool active, List<PassCustomClass> freeCustom, List<PassCustomClass> paidCustom, Action action);

        void GetPaidReward(int subLv, List<PassCustomClass> paidCustom, Action action);
    }
}
