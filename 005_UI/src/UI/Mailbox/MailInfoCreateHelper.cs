/*
 * Bundles the four mailbox helpers so the popup and the list rows share one set. The constructor
 * only creates them, and Initialize must follow. Initialize sets up the time helper before handing
 * it to the popup helper, which keeps it for expiry checks. Destroy tears each helper down and
 * nulls its property, after which holders such as MailDetailInfo.OnDestroy can no longer reach the
 * reward creator.
 */
namespace UI.Mailbox
{
    public class MailInfoCreateHelper
    {
        public MailMessageDataHelper MessageHelper { get; private set; }
        public MailboxRewardCreator RewardCreator { get; private set; }
        public MailDetailInfoPopupHelper DetailInfoPopupHelper { get; private set; }
        public MailTimeHelper TimeHelper { get; private set; }

        public MailInfoCreateHelper()
        {
            MessageHelper = new MailMessageDataHelper();
            RewardCreator = new MailboxRewardCreator();
            DetailInfoPopupHelper = new MailDetailInfoPopupHelper();
            TimeHelper = new MailTimeHelper();
        }

        public void Initialize()
        {
            MessageHelper.Initialize();
            TimeHelper.Initialize();
            RewardCreator.Initialize();
            DetailInfoPopupHelper.Initialize(TimeHelper);
        }

        public void Destroy()
        {
            MessageHelper.Destroy();
            MessageHelper = null;

            RewardCreator.Destroy();
            RewardCreator = null;

            DetailInfoPopupHelper.Destroy();
            DetailInfoPopupHelper = null;

            TimeHelper.Destory();
            TimeHelper = null;
        }
    }
}
