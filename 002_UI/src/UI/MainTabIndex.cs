using UnityEngine;
using Cysharp.Threading.Tasks;
using AllafenFramework.ResourceManagement;
using AllafenFramework.Audio;
using GameBase;
using Utilities.UI;

namespace ui
{
    /// <summary>
    /// Tab order follows the enum values, so reordering them shifts every saved or compared index.
    /// </summary>
    public enum MainTabIndex
    {
        VILLAGE,
        MANAGE,
        MAIN,
        WORLD,
        LEAGUE,
        Quests,
        Manage = MANAGE,
    }
}
