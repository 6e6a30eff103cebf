using System.Collections.Generic;

namespace GameEnums
{
    //! key: supporterID, value: <key: rewardType, value: rewardBuff>
    //! 보상 옵션 by 출처, 출처별 서포터가 제공하는, 보상타입별 증가율 정보
    public class DictRewardBuffsBySource : Dictionary<string, Dictionary<string, float>>
    {
    }
}
