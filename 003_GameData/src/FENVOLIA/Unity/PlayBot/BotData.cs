namespace FENVOLIA.Unity.PlayBot
{
    /// <summary>
    /// Data that goes with a bot step (BotScript.OnStep); the steps sent so far carry none.
    /// </summary>
    public class BotStepData
    {
    }

    /// <summary>
    /// Data that goes with a run a bot script asks for (CBBotStep); the runs asked for so far carry none.
    /// </summary>
    public class BotRunData
    {
    }
}
