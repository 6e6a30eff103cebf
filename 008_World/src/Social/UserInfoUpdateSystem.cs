/*
 * Refreshes player info for social user entities from the server. Execute runs on its first call
 * and every 31st after that, and does nothing while a request is still in flight. It collects the
 * IDs of users whose info is not ready yet. At most once per 60 s, it also collects users whose
 * info is too old. One call to social/getPlayerInfos then asks for all of them. On success, the
 * callback writes each returned info into that player's entity and restarts the 60 s window.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF.Param;
using FF.Res;
using FENVOLIA.Backend;
using FF.Backend;
using UnityEngine;

namespace World.Social
{
    public class UserInfoUpdateSystem : IExecuteSystem
    {
        private readonly IGroup<WorldEntity> _socialUserGroup;

        const int EXECUTES_PER_UPDATE = 30;
        int _executeCountLeftForNextUpdate;

        /// <summary>
        /// Set just before the server call and cleared when its callback runs, so at most one
        /// request is in flight at a time.
        /// </summary>
        bool _plGaUIDsQuerying;

        /// <summary>
        /// Since the last timestamp starts at 0, this first turns true once more than 60 s have
        /// passed since startup.
        /// </summary>
        public bool IsReadyToUpdateInfo { get { return _lastRealTimeUpdated + MinTimeDelayForUpdate < Time.realtimeSinceStartup; } }
        double _lastRealTimeUpdated;
        public const double MinTimeDelayForUpdate = 60;//s

        public UserInfoUpdateSystem()
        {
            _socialUserGroup = Contexts.World.GetGroup(WorldMatcher.WorldSocialPlGaUID);
            _executeCountLeftForNextUpdate = 0;
            _plGaUIDsQuerying = false;
        }

        public void Execute()
        {
            if(_executeCountLeftForNextUpdate > 0)
            {
                --_executeCountLeftForNextUpdate;
                return;
            }
            _executeCountLeftForNextUpdate = EXECUTES_PER_UPDATE;

            if (_plGaUIDsQuerying)
                return;

            bool isFullUpdateScope = false;
            if(IsReadyToUpdateInfo)
            {
                // Stamped when the full pass starts, not when it ends, so another full pass is at
                // least 60 s away even if this request fails.
                _lastRealTimeUpdated = Time.realtimeSinceStartup;
                isFullUpdateScope = true;
            }
            // A set, so a player ID appearing on more than one entity is sent only once.
            HashSet<string> plGaUIDs = new HashSet<string>();
            var entities = _socialUserGroup.GetEntities();
            foreach (var item in entities)
            {
                string plGaUID = item.worldSocialPlGaUID.Value;
                // Users without ready info are requested on every run. Stale-but-ready users are
                // requested only on a full-scope run.
                if(!item.IsSocialPlInfoReady)
                {
                    plGaUIDs.Add(plGaUID);
                    continue;
                }
                else
                {
                    if(isFullUpdateScope)
                    {
                        if(item.IsSocialPlInfoTooOld)
                        {
                            plGaUIDs.Add(plGaUID);
                            continue;
                        }
                    }
                }
            }
            // With nothing to ask for, no request is made and the querying flag stays false.
            if (plGaUIDs.Count == 0)
                return;

            FF.Param.SocialGetPlayerINfos param = new FF.Param.SocialGetPlayerINfos{
                plGaUIDs = plGaUIDs.ToList()
            };
            _plGaUIDsQuerying = true;

            Contexts.Start.Server.CallSessionAPI<FF.Param.SocialGetPlayerINfos>("social/getPlayerInfos", param, (l3FuncRes) => {
                // Cleared before the result is checked, so a failed reply also lets the next run
                // try again.
                _plGaUIDsQuerying = false;
                FF.Res.SocialGetPlayerINfos result = FuncHelper.FuncResFromL3Res<FF.Res.SocialGetPlayerINfos>(l3FuncRes);
                if(result.IsOK)
                {
                    foreach (var info in result.plInfos)
                    {
                        WorldEntity e = Contexts.World.GetSocialUserEntity(info.plGaUID);
                        e.SetSocialPlayerInfo(info);
                    }
                    // Stamped again on success, so the next full pass waits 60 s from the reply
                    // instead of from the request.
                    _lastRealTimeUpdated = Time.realtimeSinceStartup;
                }
            }, null);
        }
    }
}
