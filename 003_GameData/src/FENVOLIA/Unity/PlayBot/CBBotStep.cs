/*
 * The callback signature for a bot run step, given the run id and optional data.
 */
namespace FENVOLIA.Unity.PlayBot
{
    public delegate void CBBotStep(string runID, BotRunData data = null);
}
