/*
 * Declares Input-context components that act as one-shot requests: a caller creates an entity with
 * one of them, reacting systems read its fields, and because of Cleanup(CleanupMode.DestroyEntity)
 * the generated cleanup system destroys every such entity during the cleanup phase. A request must
 * therefore be handled in the same frame it is created. MarketBoxTypeComponent has no Cleanup
 * attribute, so entities carrying it stay alive. Further namespaces hold a popup event type and
 * two test-only requests that follow the same create-then-destroy pattern.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameEnums;

namespace FFInput
{
    /// <summary>
    /// No Cleanup attribute, so this value stays in the Input context until code removes it.
    /// </summary>
    [Input]
    public class MarketBoxTypeComponent : IComponent
    {
        public MarketBoxType Value;
    }

    /// <summary>
    /// The quest's openID is carried as a plain string; the entity is destroyed at cleanup like the
    /// other requests.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class QuestFinishComponent:IComponent
    {
        public string openID;
    }    
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class AchieveFinishComponent:IComponent
    {
        public string groupID;
    }
    
    /// <summary>
    /// Guid identifies the unit and UpLevel is an int carried with the request.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class UnitLevelUpComponent:IComponent
    {
        public string Guid;
        public int UpLevel;
    }
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class SoonGetRewardComponent:IComponent
    {
        public int soonCount;
    }
    
    
    /// <summary>
    /// The three strings travel together to whatever system starts the arena battle.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class ArenaBattleStartComponent:IComponent
    {
        public string goHash;
        public string openID;
        public string opponentGameUID;
    }
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class ArenaBattleGiveUpComponent:IComponent
    {
    }
    
    /// <summary>
    /// Bundles the gacha ID prefix, a flag, the UI name and a limit open ID into one request.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class GachaBoxComponent:IComponent
    {
        public string GachaIDPrefix;
        public bool FlatValuResult;
        public string GachaUI;
        public string LimitOpenID;
    }
    
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class LeavePartyAllComponent:IComponent
    {
        public string UnitGuid;
    }
    
    
    /// <summary>
    /// entity에 따로 추가하지 않습니다. input을 추가하여 전체 제어합니다.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class StoryFinishedComponent : IComponent
    {
        /// <summary>
        /// Shares its class name with the BtlMgr StoryFinishedComponent; the two are separate types
        /// in different namespaces and contexts.
        /// </summary>
        public string StoryID;
        public bool FromMainBattle;
        public bool Skipped;
    }
    
    
    /// <summary>
    /// Carries the building ID, unlike the fieldless BtlMgr component of the same name.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class OpenVillageBuildingComponent : IComponent
    {
        public string BuildingID;
    }
    
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class MailboxGetNoticeRewardComponent : IComponent
    {
        public string goHash;
        public string MsgGUID;
    }
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class MailboxGetMailRewardComponent : IComponent
    {
        public string MsgGUID;
    }
    
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class MailboxReceiveAllMailTo1Component : IComponent
    {
    }
    
    
    /// <summary>
    /// The lowercase fields are what the creator sets; the PascalCase properties below only read
    /// them back.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class ShopBuyPrdCrnComponent : IComponent
    {
        public string goHash;
        public string openID;
        public string cmTypeID;
        public bool sendToMail;

        public string CmTypeID => cmTypeID;
        public bool SendToMail => sendToMail;
    }
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class ShopBuyVaryPriceComponent : IComponent
    {
        public string goHash;
        public string openID;
    }
    
    /// <summary>
    /// BattleName selects which battle the move applies to; SlotIdx and DstSlotIdx are the source
    /// and destination slots for the unit with WorldUnitEid.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class BattleRetreatComponent : IComponent
    {
        public int WorldUnitEid;
        public int SlotIdx;
        public int DstSlotIdx;
        public string BattleName;
    }
    
    /// <summary>
    /// Same battle-and-slot addressing as the retreat request, but with a single target slot.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class BattleJoinComponent : IComponent
    {
        public int WorldUnitEid;
        public int SlotIdx;
        public string BattleName;
    }
    
    /// <summary>
    /// Identifies both units by world entity ID.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class BattleSwapComponent : IComponent
    {
        public string BattleName;
        public int SrcWorldUnitEid;
        public int DstWorldUnitEid;
    }
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class EntryBattleGiveUpComponent : IComponent
    {
        public string BattleName;
    }
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class PreloadUnitFinishedComponent : IComponent
    {
        public string BattleName;
    }

    
   
    
    /// <summary>
    /// Fieldless, so the entity's existence alone is the request.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class MainBattleResumeComponent : IComponent
    {
    }
    
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class MainBattleDefeatConfirmComponent : IComponent
    {
    }
}


namespace FFInput.UIEvent
{
    /// <summary>
    /// CommonValuPopup Event
    /// 가벼운 팝업들 이벤트 전파용
    /// entity를 사용하지 않음
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class CommonValuPopupComponent : IComponent
    {
        /// <summary>
        /// Entered, EndedHeroLvUp and EndedNormal are aliases with the same underlying values as
        /// open (0), closedAfterLevelUp (2) and closed (1), so Entered == open, and a switch cannot
        /// list an alias and its original as separate cases.
        /// </summary>
        public enum EventT
        {
            /// <summary>
            /// 구매하고 팝업을 봄
            /// </summary>
            open,

            /// <summary>
            /// 배너를 누름
            /// </summary>
            closed,

            /// <summary>
            /// 레벨업 후 다른 추가 팝업창을 이어서 출력됨
            /// </summary>
            closedAfterLevelUp,
            Entered = open,
            EndedHeroLvUp = closedAfterLevelUp,
            EndedNormal = closed,
        }

        public EventT EventType;
    }
}


namespace FFInput.TestMain
{
    /// <summary>
    /// Test-only request with no data; the generated cleanup destroys it like the others.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class ResetAccInfoComponent : IComponent
    {
    }    
}

namespace FFInput.TestMode
{
    /// <summary>
    /// Names the unit being replaced by its world entity ID and the incoming one by Guid.
    /// </summary>
    [Input]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class SkillTesterSwitchUnitComponent : IComponent
    {
        public int OldUnitWorldEID;
        public string Guid;
    }
}
