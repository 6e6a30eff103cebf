/*
 * Keeps friend data in the World context: one entity per friend, found by UID through a primary
 * index, plus single shared point and recommendation records. A repeated UID makes the index
 * throw.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;
using static FF.Res.Social;

namespace World.Friend
{
    [WorldAttribute]
    public class UIDKeyComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    /// <summary>
    /// Self event: only listeners attached to this same friend entity are told when its Value is
    /// replaced.
    /// </summary>
    [WorldAttribute, Event(EventTarget.Self)]
    public class FriendComponent : IComponent
    {
        public FF.Res.Friend Value;
    }

    [WorldAttribute, Unique]
    public class FrPointComponent : IComponent
    {
        public FrPoint Value;
    }

    [WorldAttribute, Unique]
    public class FrRecoComponent : IComponent
    {
        public FF.Res.FrReco Value;
    }
}
