public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Data-less flag at index 79: true means the component is attached.
    /// </summary>
    public bool isBattleBackground {
        get { return HasComponent(79); }
        set {
            // Setting the value it already has is a no-op. This prevents Entitas errors from a
            // double add or a remove of an absent component.
            if (value != isBattleBackground) {
                var index = 79;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled instance when available and otherwise falls back to
                    // battleBackgroundComponent.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleBackgroundComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
