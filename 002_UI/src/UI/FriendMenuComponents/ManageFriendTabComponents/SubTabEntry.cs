/*
 * A serializable pair that links a sub-tab type to its GameObject so both can be set in the Unity
 * inspector.
 */
using System;
using UI.FriendMenuComponents.ManageFriendTabComponents;
using UnityEngine;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    [Serializable]
    public class SubTabEntry
    {
        public SubTabType SubTabType;
        public GameObject SubTab;
    }
}
