/*
 * Turns effect requests into pooled SimpleEffectView instances placed under a given parent.
 * AddEffectGroup builds one EffectData per effect, with a random position, prefab, scale, lifetime
 * and delay, and hands each one to AddEffectData. AddEffectData initializes the data for the
 * battle, spawns it through ShowSimpleEffect and then starts the optional fade-out and ghosting
 * timers. ShowSimpleEffect is the only method that touches the pool, and a null return from it
 * tells callers that no effect was shown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Views.Effect
{
    /// <summary>
    /// Spawns the battle's simple effects from the battle's SimpleEffect pool: single effects,
    /// effect data sent by the logic, and effect groups spread over an area.
    /// </summary>
    public static class BattleEffectController
    {
        public static SimpleEffectView ShowSimpleEffect(Transform parent, Vector3 localPos, GameEnums.DirX faceDir, string effectID,
            string origin, float scale = 1f, float lifeTime = 5f, bool startRandomFrame = false, bool layeredByYPos = false, float delay = 0f)
        {
            // A null or empty ID returns null before the pool is touched.
            if (string.IsNullOrEmpty(effectID))
                return null;
            // The pool is looked up by origin, so each battle name draws its effects from its own
            // SimpleEffect pool.
            var pool = FF.GameInst.GOPC.GetPool(origin, GameObjectPoolController.Pool.SimpleEffect);
            var go = pool.Get(Contexts.Meta.ViewConstantService.GetABNameByPrefabID(effectID), effectID);
            // Passing false keeps the object's local transform values instead of keeping its world
            // position, and Show then places it at localPos relative to parent.
            go.transform.SetParent(parent, false);
            var effectView = go.GetComponent<SimpleEffectView>();
            if (effectView == null)
                return null;
            effectView.Show(origin, localPos, faceDir, scale, lifeTime, startRandomFrame, layeredByYPos, delay);
            return effectView;
        }

        public static SimpleEffectView AddEffectData(EffectData data, float delay, Transform battleField, string battleName)
        {
            // Initialize is called with the battle name before any field of the data is read for
            // the spawn.
            data.Initialize(battleName);
            var effectView = ShowSimpleEffect(battleField, data.Pos, data.FaceDir, data.PrefabID, battleName,
                data.Scale, data.LifeTime, data.StartRandomFrame, data.LayeredByYPos, delay);
            if (effectView != null && data.ControlData != null)
            {
                // A negative start time leaves that timer unset, and zero or more starts it at
                // that time.
                if (data.ControlData.fadeOutStartTime >= 0f)
                    effectView.SetFadeout(data.ControlData.fadeOutStartTime);
                if (data.ControlData.ghostingDisableStartTime >= 0f)
                    effectView.SetGhostingDisable(data.ControlData.ghostingDisableStartTime);
            }
            return effectView;
        }

        /// <summary>
        /// Spawns effCount effects of the group at random places inside width x height around the
        /// group's position, each with a random prefab, delay, scale and lifetime from its ranges.
        /// </summary>
        public static List<SimpleEffectView> AddEffectGroup(EditableEffectGroupData group, Transform battleField, string battleName)
        {
            var effectViews = new List<SimpleEffectView>();
            // A disabled group, or one with no prefabs, gives an empty list and never null.
            if (!group.enabled || group.prefabIDs == null || group.prefabIDs.Count == 0)
                return effectViews;
            for (int i = 0; i < group.effCount; i++)
            {
                // The float Random.Range includes both ends, so width 4 and height 2 place each
                // effect within ±2 on x and ±1 on y of group.Pos; the int Random.Range for the
                // prefab excludes its maximum, so any index from 0 to Count - 1 can be picked.
                var data = new EffectData
                {
                    Pos = group.Pos + new Vector2(Random.Range(-group.width / 2f, group.width / 2f), Random.Range(-group.height / 2f, group.height / 2f)),
                    BehaviorType = group.behaviorType,
                    BehaviorData = group.behaviorData,
                    FaceDirType = group.faceDirType,
                    FaceDir = group.FaceDir,
                    RevisedPos = group.revisedPos,
                    LayeredByYPos = group.layeredByYPos,
                    PrefabID = group.prefabIDs[Random.Range(0, group.prefabIDs.Count)],
                    StartRandomFrame = group.startRandomFrame,
                    Scale = Random.Range(group.minScale, group.maxScale),
                    LifeTime = Random.Range(group.minLifeTime, group.maxLifeTime),
                    ControlData = group.controlData,
                };
                // Each effect draws its own delay between minDelay and maxDelay, which staggers
                // the group.
                var effectView = AddEffectData(data, Random.Range(group.minDelay, group.maxDelay), battleField, battleName);
                if (effectView != null)
                    effectViews.Add(effectView);
            }
            return effectViews;
        }
    }
}
