/*
 * Names the main tab slots; Quests and War both alias MAIN, and Manage aliases MANAGE.
 */
using UnityEngine;

namespace ui
{
    public enum MainTabIndex
    {
        VILLAGE,
        MANAGE,
        MAIN,
        WORLD,
        LEAGUE,
        Quests = MAIN,
        Manage = MANAGE,
        War = MAIN,
    }
}
