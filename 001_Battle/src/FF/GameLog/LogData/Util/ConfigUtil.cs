/*
 * Exposes the game language code from the meta context's local config for log records.
 */
namespace FF.GameLog.LogData.Util
{
    public static class ConfigUtil
    {
        public static string V_lang_game
        {
            get
            {
                return Contexts.Meta.LocalConfigService.GetLanguageCode();
            }
        }
    }
}
