namespace FENVOLIA.Backend
{
    // The game server's commands by controller: Net.server.<ctrl>.<func>(request values, cb) sends ctrl/func with
    // its request through the game server's seqNo queue; the caller decodes the L3FuncRes.
    public static class Net
    {
        public static readonly ServerCmds server = new ServerCmds();

        public class ServerCmds
        {
            public readonly StoryBookCmds storybook = new StoryBookCmds();
        }

        public class StoryBookCmds
        {
            // Takes the reward of the story book's current chapter (its assessment asmtID).
            public void finishStoryAsmt(string asmtID, L2CBFunc cb)
            {
                Contexts.Start.Server.CallSeqNoAPI("storybook/finishStoryAsmt", new FF.Param.StoryFinishAsmt { asmtID = asmtID }, cb);
            }
        }
    }
}
