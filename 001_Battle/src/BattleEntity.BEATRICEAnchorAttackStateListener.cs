public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Index 570 holds a List of IBattleBEATRICEAnchorAttackStateListener. The getter fails if the
    /// component has not been added.
    /// </summary>
    public BattleBEATRICEAnchorAttackStateListenerComponent battleBEATRICEAnchorAttackStateListener { get { return (BattleBEATRICEAnchorAttackStateListenerComponent)GetComponent(570); } }
    public bool hasBattleBEATRICEAnchorAttackStateListener { get { return HasComponent(570); } }

    /// <summary>
    /// Stores the given list reference directly. Later single-listener adds and removes mutate this
    /// same list.
    /// </summary>
    public void AddBattleBEATRICEAnchorAttackStateListener(System.Collections.Generic.List<IBattleBEATRICEAnchorAttackStateListener> newValue) {
        var index = 570;
        var component = (BattleBEATRICEAnchorAttackStateListenerComponent)CreateComponent(index, typeof(BattleBEATRICEAnchorAttackStateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleBEATRICEAnchorAttackStateListener(System.Collections.Generic.List<IBattleBEATRICEAnchorAttackStateListener> newValue) {
        var index = 570;
        var component = (BattleBEATRICEAnchorAttackStateListenerComponent)CreateComponent(index, typeof(BattleBEATRICEAnchorAttackStateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleBEATRICEAnchorAttackStateListener() {
        RemoveComponent(570);
    }

    /// <summary>
    /// Appends a listener to the existing list, or to a new one on first use. There is no duplicate
    /// check, so a listener registered twice is stored twice.
    /// </summary>
    public void AddBattleBEATRICEAnchorAttackStateListener(IBattleBEATRICEAnchorAttackStateListener value) {
        var list = hasBattleBEATRICEAnchorAttackStateListener
            ? battleBEATRICEAnchorAttackStateListener.value
            : new System.Collections.Generic.List<IBattleBEATRICEAnchorAttackStateListener>();
        list.Add(value);
        // Replace is called even though the list was changed in place. This makes Entitas emit a
        // replace event and attaches the component when it was missing.
        ReplaceBattleBEATRICEAnchorAttackStateListener(list);
    }

    /// <summary>
    /// The component must already exist, because reading battleBEATRICEAnchorAttackStateListener
    /// fails otherwise.
    /// </summary>
    public void RemoveBattleBEATRICEAnchorAttackStateListener(IBattleBEATRICEAnchorAttackStateListener value, bool removeComponentWhenEmpty = true) {
        var list = battleBEATRICEAnchorAttackStateListener.value;
        // Removes only the first occurrence. A listener that is not in the list leaves it
        // unchanged, and the replace below still runs.
        list.Remove(value);
        // Example: removing the last of one listener gives Count 0. With the default true the
        // component is removed, with false an empty list stays attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleBEATRICEAnchorAttackStateListener();
        } else {
            ReplaceBattleBEATRICEAnchorAttackStateListener(list);
        }
    }
}
