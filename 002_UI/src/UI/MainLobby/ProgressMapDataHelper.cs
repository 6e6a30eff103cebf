/*
 * Answers progress-map questions from world state, start time and game data: idle reward time, the
 * current zone and area, and which zone orders fit around the current one. Initialize must run
 * before any query, since it caches the contexts and the reward clear time; Destroy clears them
 * again. Zone queries start from the world's main dungeon zone number. Area size is the number of
 * FieldZoneV2 rows with the same AreaNo.
 */
using System.Collections.Generic;
using GameData.JsonObject;

namespace UI.MainLobby
{
    public class ProgressMapDataHelper
    {
        /// <summary>
        /// 몇 초가 지나야 보상 보상출력가능함 
        /// (단위 : sec)
        /// </summary>
        const string IDLE_BATTLE_REW_CLEAR_TIME = "IDLE_REW_CLEAR_TIME";

        /// <summary>
        /// Cached by Initialize and cleared by Destroy; queries made outside that window fail on
        /// null.
        /// </summary>
        WorldContext s_kWorldContext;
        StartContext s_kStartContext;
        Meta.GameDataService s_kGameData;

        /// <summary>
        /// Seconds of idle stacking needed for one reward, read from the constant in Initialize.
        /// </summary>
        double m_dIdleRewClearTime;

        public ProgressMapDataHelper()
        {
        }


        public void Initialize()
        {
            s_kWorldContext = Contexts.World;
            s_kStartContext = Contexts.Start;
            s_kGameData = Contexts.GameData;

            m_dIdleRewClearTime = Contexts.GetConstant<double>(ProgressMapDataHelper.IDLE_BATTLE_REW_CLEAR_TIME);
        }


        /// <summary>
        /// 1분에 보상 보상증가 비용
        /// </summary>
        public double GetRewardAmountAffectValue()
        {
            // Rewards per minute: with a clear time of 30 seconds this gives 60 / 30 = 2. Before
            // Initialize the clear time is 0 and the double result is infinity.
            return 60.0 / m_dIdleRewClearTime;
        }


        /// <summary>
        /// IdleBattle 보상이 만들어진 시간 (sec)
        /// </summary>
        public double GetIdleBattleStackedTime()
        {
            double startGameTime = s_kStartContext.startGameTime.Value;
            double stackedTime = s_kWorldContext.worldIdleStackStackSeconds.Value;
            double lastStackTime = s_kWorldContext.worldIdleStackLastStackTime.Value;

            // Saved stack plus the time since the last stack: with 100 saved, start 5000 and last
            // 4900, this is 200; a 150 area cap then lowers it to 150.
            double stackedTimeSecs = stackedTime + (startGameTime - lastStackTime);
            {
                double maxStackedTime = Contexts.World.GetIdleStackMaxTimeForCurrArea();
                if(stackedTimeSecs >= maxStackedTime)
                {
                    stackedTimeSecs = maxStackedTime;
                }
            }

            return stackedTimeSecs;
        }

        /// <summary>
        /// 획득한 보상이 있는지 체크
        /// </summary>
        public bool HasIdleBattleReward()
        {
            double stackedTimeSecs = this.GetIdleBattleStackedTime();
            bool bHasReward = false;

            // Strictly greater: stacked time equal to the clear time counts as no reward.
            if(stackedTimeSecs > m_dIdleRewClearTime)
            {
                return true;
            }

            return bHasReward;
        }


        public FieldZoneV2 GetCurrZoneInfo()
        {
            int nNowPlayingZone = s_kWorldContext.worldMainDungeonZone.Zone;

            return s_kGameData.Get<FieldZoneV2>(nNowPlayingZone);
        }

        /// <summary>
        /// 2023.02.09 : 획득 가능한 보상이 있는 마지막 Zone 
        /// </summary>
        public FieldZoneV2 GetLastClearZoneAfterZoneInfo(int nZoneOffset)
        {
            int nNowPlayingZone = s_kWorldContext.worldMainDungeonZone.Zone;

            // The offset is added to the current zone number; null comes back when no row exists,
            // which GetNextZoneRewardPercentageInfo checks.
            return s_kGameData.Get<FieldZoneV2>(nNowPlayingZone + nZoneOffset);
        }


        /// <summary>
        /// 23.02.07 : 현재 플레이 중인 지역 No 반환 
        /// </summary>
        public int GetNowPlayingArea()
        {
            FieldZoneV2 kFieldZoneInfo = this.GetCurrZoneInfo();

            return kFieldZoneInfo.AreaNo;
        }


        /// <summary>
        /// 현재 플레이 중인 지역 이름 반환 
        /// </summary>
        public string GetCurrentAreaTitleText()
        {
            int nNowPlayingZone = s_kWorldContext.worldMainDungeonZone.Zone;
            int nPlayingZoneAreaNo = s_kGameData.Get<FieldZoneV2>(nNowPlayingZone).AreaNo;
            return s_kGameData.Get<FieldArea>(nPlayingZoneAreaNo).NameText;
        }


        /// <summary> 
        /// 23.02.07 : 현재 지역에서 Clear해야하는 최대 Zone Count
        /// </summary>
        /// <returns></returns>
        public int GetCurrentAreaMaxZoneCount()
        {
            FieldZoneV2 a_kFieldZoneInfo = this.GetCurrZoneInfo();
            // Scans the whole zone list on each call and counts the rows that share the current
            // zone's area.
            return s_kGameData.GameData.GetList<FieldZoneV2>().FindAll(kInfo => kInfo.AreaNo == a_kFieldZoneInfo.AreaNo).Count;
        }


        public bool IsNearLastZone()
        {
            int nNowPlayingZone = s_kWorldContext.worldMainDungeonZone.Zone;

            FieldZoneV2 kInfo = s_kGameData.Get<FieldZoneV2>(nNowPlayingZone);
            int nNowPlayingArea = kInfo.AreaNo;

            int nOrder = kInfo.order;
            int nMaxZoneCount = s_kGameData.GameData.GetList<FieldZoneV2>().FindAll(_ => _.AreaNo == nNowPlayingArea).Count;
            bool bNearLastZone = false;

            // With 10 zones in the area, any order of 8 or more counts as near the last zone.
            if (nOrder >= nMaxZoneCount - 2)
            {
                bNearLastZone = true;
            }
            else
            {
                bNearLastZone = false;
            }

            return bNearLastZone;
        }


        /// <summary>
        /// nFlagCount 개수만큼
        /// 현재 Zone order를 기준으로 좌,우로 배치하는데
        /// AreaZone 데이터를 참고했을 때 없는 order의 경우 -1 을 추가해주어서 돌려준다.
        /// </summary>
        /// <param name="nZoneFlagCount"></param>
        /// <returns></returns>
        public List<int> GetOrderNumberList(int nZoneFlagCount)
        {
            List<int> kZoneOrder = new List<int>(nZoneFlagCount);

            FieldZoneV2 kCurrZoneInfo = this.GetCurrZoneInfo();

            // Example: 5 flags at order 1 in a 10-zone area gives a middle of 2 and a start of -1,
            // so the list is -1, 0, 1, 2, 3; an even count of 4 puts two slots before the current
            // order and one after.
            int nMiddleIndex = nZoneFlagCount / 2;
            int zoneOrder = kCurrZoneInfo.order;
            int nMaxCount = GetCurrentAreaMaxZoneCount();

            int startOrder = zoneOrder - nMiddleIndex;
            int nSetOrder = 0;

            for (int zoneFlagCnt = 0; zoneFlagCnt < nZoneFlagCount; zoneFlagCnt++)
            {
                nSetOrder = startOrder;

                // Orders below 0 or at or past the area's zone count have no zone and become -1.
                if (startOrder < 0 || startOrder >= nMaxCount)
                {
                    nSetOrder = -1;
                }

                kZoneOrder.Add(nSetOrder);
                startOrder++;
            }

            return kZoneOrder;
        }


        /// <summary>
        /// 확률 정보 반환
        /// </summary>
        public ZoneRewardPercentageInfo GetNextZoneRewardPercentageInfo(EZoneFlagOrder eZoneOrder)
        {
            FieldZoneV2 kCurrPlayingZoneInfo = this.GetCurrZoneInfo();
            // The enum value is the zone offset from the current zone.
            FieldZoneV2 kNextZoneInfo = this.GetLastClearZoneAfterZoneInfo((int)eZoneOrder);

            if(kNextZoneInfo == null)
            {
                return null; // 데이터가 존재하지 않는 다음 Zone 이므로 null를 반환한다
            }

            return new ZoneRewardPercentageInfo(kCurrPlayingZoneInfo, kNextZoneInfo);
        }


        public void Destroy()
        {
            s_kWorldContext = null;
            s_kStartContext = null;
            s_kGameData = null;

            // Resets the clear time so that a later query cannot use an old value.
            m_dIdleRewClearTime = 0.0;
        }
    }

}
