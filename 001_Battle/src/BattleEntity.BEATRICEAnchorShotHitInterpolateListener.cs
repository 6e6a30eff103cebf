public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Index 571 stores a List of IBattleBEATRICEAnchorShotHitInterpolateListener. Entitas fails on
    /// this read when the component is absent.
    /// </summary>
    public BattleBEATRICEAnchorShotHitInterpolateListenerComponent battleBEATRICEAnchorShotHitInterpolateListener { get { return (BattleBEATRICEAnchorShotHitInterpolateListenerComponent)GetComponent(571); } }
    public bool hasBattleBEATRICEAnchorShotHitInterpolateListener { get { return HasComponent(571); } }

    /// <summary>
    /// The list passed in is stored by reference and becomes the list that the single-listener
    /// overloads mutate.
    /// </summary>
    public void AddBattleBEATRICEAnchorShotHitInterpolateListener(System.Collections.Generic.List<IBattleBEATRICEAnchorShotHitInterpolateListener> newValue) {
        var index = 571;
        var component = (BattleBEATRICEAnchorShotHitInterpolateListenerComponent)CreateComponent(index, typeof(BattleBEATRICEAnchorShotHitInterpolateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleBEATRICEAnchorShotHitInterpolateListener(System.Collections.Generic.List<IBattleBEATRICEAnchorShotHitInterpolateListener> newValue) {
        var index = 571;
        var component = (BattleBEATRICEAnchorShotHitInterpolateListenerComponent)CreateComponent(index, typeof(BattleBEATRICEAnchorShotHitInterpolateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the whole listener list at once. It raises an error if index 571 is absent.
    /// </summary>
    public void RemoveBattleBEATRICEAnchorShotHitInterpolateListener() {
        RemoveComponent(571);
    }

    /// <summary>
    /// Registers one listener. It uses the existing list when present and otherwise a new empty
    /// list. Registering the same listener twice stores it twice, since nothing checks for
    /// duplicates.
    /// </summary>
    public void AddBattleBEATRICEAnchorShotHitInterpolateListener(IBattleBEATRICEAnchorShotHitInterpolateListener value) {
        var list = hasBattleBEATRICEAnchorShotHitInterpolateListener
            ? battleBEATRICEAnchorShotHitInterpolateListener.value
            : new System.Collections.Generic.List<IBattleBEATRICEAnchorShotHitInterpolateListener>();
        list.Add(value);
        // Replace runs after the in-place Add so that Entitas raises an event and the component is
        // added on first use.
        ReplaceBattleBEATRICEAnchorShotHitInterpolateListener(list);
    }

    /// <summary>
    /// Needs the component to be attached already, because the getter on the next line fails
    /// otherwise.
    /// </summary>
    public void RemoveBattleBEATRICEAnchorShotHitInterpolateListener(IBattleBEATRICEAnchorShotHitInterpolateListener value, bool removeComponentWhenEmpty = true) {
        var list = battleBEATRICEAnchorShotHitInterpolateListener.value;
        // Only the first matching entry is removed. If the listener is absent the list is
        // unchanged, but the replace below still raises an event.
        list.Remove(value);
        // Example: with two listeners, one removal leaves Count 1 and the list is replaced.
        // Removing the second gives Count 0, which removes the component unless
        // removeComponentWhenEmpty is false.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleBEATRICEAnchorShotHitInterpolateListener();
        } else {
            ReplaceBattleBEATRICEAnchorShotHitInterpolateListener(list);
        }
    }
}
