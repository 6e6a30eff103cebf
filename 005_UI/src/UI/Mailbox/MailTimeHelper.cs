/*
 * Computes time left as expiry minus Contexts.Start.startGameTime.Value. Zero or more counts as
 * still valid, so expiry 1000 is valid at time 1000 and expired at 1001.
 */
namespace UI.Mailbox
{
    public class MailTimeHelper
    {
        public MailTimeHelper()
        {
        }

        public void Initialize()
        {

        }

        public bool CheckRemainTime(double dExpireTime)
        {
            double remainTime = CalculateRemainTime(dExpireTime);

            if (remainTime < 0)
            {
                return false;
            }

            return true;
        }

        public double CalculateRemainTime(double dExpireTime)
        {
            return dExpireTime - Contexts.Start.startGameTime.Value;
        }

        public void Destory()
        {
        }
    }
}
