/*
 * Sets up battle-context listeners and preloads units from per-ID counts and a battle name.
 */
using System.Collections.Generic;

namespace Meta
{
    public interface IViewService
    {
        void InitBattleContextListeners();

        void PreloadUnits(Dictionary<string, int> unitIDCounts, string battleName, bool hideLoadingWindow = false);
    }
}
