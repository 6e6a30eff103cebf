public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// The listener component at index 569 wraps a List of IBattleBEATRICEAnchorAttackListener;
    /// reading it when absent fails in Entitas.
    /// </summary>
    public BattleBEATRICEAnchorAttackListenerComponent battleBEATRICEAnchorAttackListener { get { return (BattleBEATRICEAnchorAttackListenerComponent)GetComponent(569); } }
    public bool hasBattleBEATRICEAnchorAttackListener { get { return HasComponent(569); } }

    /// <summary>
    /// Attaches the given list as is, without copying it, so the caller's list object becomes the
    /// one later edited by the single-listener overloads.
    /// </summary>
    public void AddBattleBEATRICEAnchorAttackListener(System.Collections.Generic.List<IBattleBEATRICEAnchorAttackListener> newValue) {
        var index = 569;
        var component = (BattleBEATRICEAnchorAttackListenerComponent)CreateComponent(index, typeof(BattleBEATRICEAnchorAttackListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleBEATRICEAnchorAttackListener(System.Collections.Generic.List<IBattleBEATRICEAnchorAttackListener> newValue) {
        var index = 569;
        var component = (BattleBEATRICEAnchorAttackListenerComponent)CreateComponent(index, typeof(BattleBEATRICEAnchorAttackListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBEATRICEAnchorAttackListener() {
        RemoveComponent(569);
    }

    /// <summary>
    /// Adds one listener. It reuses the existing list when the component is present and otherwise
    /// starts an empty one. Duplicates are not checked, so adding the same listener twice stores it
    /// twice.
    /// </summary>
    public void AddBattleBEATRICEAnchorAttackListener(IBattleBEATRICEAnchorAttackListener value) {
        var list = hasBattleBEATRICEAnchorAttackListener
            ? battleBEATRICEAnchorAttackListener.value
            : new System.Collections.Generic.List<IBattleBEATRICEAnchorAttackListener>();
        list.Add(value);
        // The same list object is handed to Replace after the in-place Add so that Entitas raises
        // a replace event for the change.
        ReplaceBattleBEATRICEAnchorAttackListener(list);
    }

    /// <summary>
    /// Requires the listener component to be present, because the getter below fails otherwise.
    /// </summary>
    public void RemoveBattleBEATRICEAnchorAttackListener(IBattleBEATRICEAnchorAttackListener value, bool removeComponentWhenEmpty = true) {
        var list = battleBEATRICEAnchorAttackListener.value;
        // List.Remove drops only the first matching entry and does nothing if the listener is not
        // in the list. A listener added twice therefore stays registered once after one call.
        list.Remove(value);
        // Example: with one listener and removeComponentWhenEmpty true, the list drops to 0 and
        // the whole component is removed. With false, an empty list component stays attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleBEATRICEAnchorAttackListener();
        } else {
            ReplaceBattleBEATRICEAnchorAttackListener(list);
        }
    }
}
