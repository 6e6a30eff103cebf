/*
 * Builds a region's embassy skill rows from pooled row objects and relays region and skill events
 * to every row. SetRegion clears any previous rows, then creates one row per skill, ES1 to ES6 in
 * that order, and subscribes to each row's level-up event. _skillRows and _spaObjects hold the
 * same rows at matching positions. Teardown removes the subscriptions before the objects go back
 * to the pool, and OnDestroy runs the same teardown. The event handlers use _skillRows without a
 * null check, so SetRegion must run first.
 */
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Asset;
using UnityEngine;

namespace UI.EmbassyComponent
{
    public class SkillList : MonoBehaviour
    {
        List<ObjectFromSPA> _spaObjects;

        List<SkillRow> _skillRows;

        private void OnDestroy()
        {
            ClearSkillRows();
            ClearSpaObjcts();
        }

        void ClearSkillRows()
        {
            if (_skillRows == null)
            {
                return;
            }

            // Each row's subscription is removed and the list is cleared; the row objects go back
            // to the pool with their spa objects.
            _skillRows.ForEach(delegate (SkillRow item)
            {
                item.LevelUpEvent -= OnSkillLevelUpEvent;
            });
            _skillRows.Clear();
        }

        public void OnRegionLevelUpEvent(object sender, RegionLevelUpEventArgs args)
        {
            _skillRows.ForEach(delegate (SkillRow item)
            {
                item.SetRegionLevel(args.Level);
            });
        }

        /// <summary>
        /// Passes the original sender and args unchanged to every row, including the row that
        /// raised the event.
        /// </summary>
        public void OnSkillLevelUpEvent(object sender, EventArgs args)
        {
            _skillRows.ForEach(delegate (SkillRow item)
            {
                item.OnTotalSkillLevelChangedEvent(sender, args);
            });
        }

        public void OnSkillLevelResetedEvent(object sender, EventArgs args)
        {
            _skillRows.ForEach(delegate (SkillRow item)
            {
                item.OnSkillLevelResetedEvent(sender, args);
            });
        }

        public void SetRegion(GameEnums.Region region)
        {
            // The lists are created on first use and reused by later calls, so SetRegion can be
            // called again to switch regions.
            if (_skillRows == null)
            {
                _skillRows = new List<SkillRow>();
            }

            if (_spaObjects == null)
            {
                _spaObjects = new List<ObjectFromSPA>();
            }

            ClearSkillRows();
            ClearSpaObjcts();

            var skills = new List<GameEnums.EmbassySkill>()
            {
                GameEnums.EmbassySkill.ES1,
                GameEnums.EmbassySkill.ES2,
                GameEnums.EmbassySkill.ES3,
                GameEnums.EmbassySkill.ES4,
                GameEnums.EmbassySkill.ES5,
                GameEnums.EmbassySkill.ES6,
            };



            for (int i = 0; i < skills.Count(); i++)
            {
                var s = skills.ElementAt(i);

                var spaObj = SPAPool.GetUI("ui_villageembassy", "EmbassyDevelopRow", transform);

                spaObj.gameObject.SetActive(true);

                var row = spaObj.GetComponent<SkillRow>();

                row.Initiailize(region, s);

                // Each row's level-up is broadcast to all rows, so every row refreshes on any
                // skill change. The subscription is removed when the rows are cleared.
                row.LevelUpEvent += OnSkillLevelUpEvent;

                _skillRows.Add(row);
                _spaObjects.Add(spaObj);
            }
        }

        void ClearSpaObjcts()
        {
            if (_spaObjects == null)
            {
                return;
            }

            for (int i = 0; i < _spaObjects.Count; i++)
            {
                var obj = _spaObjects[i];

                // Return takes a ref, so a local copy is passed; the list is cleared once after
                // the loop rather than during it.
                SPAPool.Return(ref obj);
            }

            _spaObjects.Clear();
        }
    }
}
