/*
 * Extension method that tells whether a passive-effect reward type matches a currency type,
 * pairing gold, crystal and essence with their same-named currency. Any other reward type returns
 * false.
 */
namespace GameEnums
{
    public static class PsvEffRewardUtil
    {
        //! 해당 보상 종류가 idleRewardCrn의 화폐 종류에 해당하나?
        public static bool IsPsvEffIdleRewardForCrn(this PsvEffRewardType psvEffRewT, CrnType crnT)
        {
            switch (psvEffRewT)
            {
                case PsvEffRewardType.gold:
                    return crnT == CrnType.gold;

                case PsvEffRewardType.crystal:
                    return crnT == CrnType.crystal;

                case PsvEffRewardType.essence:
                    return crnT == CrnType.essence;
            }

            return false;
        }
    }
}
