using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World.Market
{
    [World]
    public class SetIDComponent : IComponent
    {
        /// <summary>
        /// The table-format ID, unique across market sets.
        /// </summary>
        [PrimaryEntityIndex]
        public string Value;
    }

    /// <summary>
    /// 跟 SetIdComponent 的区别：SetIdComponent.Value 是表格 ID格式，
    /// 状态组件该指向 储存到游戏库的 ID(大概从keyNames中组合)
    /// </summary>
    [World]
    public class SetOpenIDComponent : IComponent
    {
        /// <summary>
        /// Not indexed, so lookups must use SetID.
        /// </summary>
        public string Value;
    }

    [World]
    public class PrdGuidComponent : IComponent
    {
        /// <summary>
        /// Market products are keyed by a unique guid.
        /// </summary>
        [PrimaryEntityIndex]
        public string Value;
    }

    /// <summary>
    /// Keep a reference(same)with Res library
    /// </summary>
    [World, Event(EventTarget.Self)]
    public class PrdInstComponent : IComponent
    {
        /// <summary>
        /// Order sets the product's display position; only listeners on this entity hear of
        /// changes.
        /// </summary>
        public FF.Res.Market.MarketPrd Inst;
        public int Order;
    }
}
