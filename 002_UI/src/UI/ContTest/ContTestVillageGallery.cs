/*
 * Keeps the rows under RelicRows in step with every world entity that has a relic guid, newest
 * first. Start builds the rows once. It then registers an any-guid listener on a helper entity and
 * subscribes to removals from the relic-guid group, and both callbacks rebuild the rows. A rebuild
 * reuses any existing row whose RelicGuid matches, creates new rows from the GalleryRelic prefab
 * for the rest, and destroys rows whose relic is gone. OnDestroy undoes both subscriptions.
 */
using Entitas;
using FF;
using FF.GameOpera.JsonObject;
using FF.World;
using GameData.JsonObject;
using System;
using System.Linq;
using System.Collections.Generic;
using FF.Res;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;

namespace UI.ContTest
{
    public class ContTestVillageGallery : ContTestWindowBase, IWorldRelicAnyGuidListener
    {
        public GameObject RelicRows;


        /// <summary>
        /// Entity that exists only to hold this window's any-guid listener component.
        /// </summary>
        private WorldEntity _addListenerE;
        private IGroup<WorldEntity> _relicGroupE;


        protected override void Start()
        {
            base.Start();

            UpdateRelicRows();

            _addListenerE = Contexts.World.CreateEntity();
            _addListenerE.AddWorldRelicAnyGuidListener(this);

            _relicGroupE = Contexts.World.GetGroup(WorldMatcher.WorldRelicGuid);
            _relicGroupE.OnEntityRemoved += OnRelicEntityRemoved;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            _addListenerE?.RemoveWorldRelicAnyGuidListener(this, true);
            _addListenerE?.Destroy();
            _addListenerE = null;

            _relicGroupE.OnEntityRemoved -= OnRelicEntityRemoved;
            _relicGroupE = null;
        }


        private void UpdateRelicRows()
        {
            // The children are listed before detaching so they can still be matched by guid.
            // Reused rows are then parented back one by one in sorted order, and SetParent appends
            // each as the last sibling.
            var windowTfs = RelicRows.transform.Cast<Transform>().ToList();
            RelicRows.transform.DetachChildren();

            WorldEntity[] relicEs = Contexts.World.GetGroup(WorldMatcher.WorldRelicGuid).GetEntities();
            var relicEList = relicEs.ToList();
            // Sorts descending by creation date. For dates 10 and 20 the comparer returns 1 for
            // (10, 20), so the relic created at 20 comes first.
            relicEList.Sort((a, b) =>
            {
                double tA = a.worldCreateDate.Value;
                double tB = b.worldCreateDate.Value;

                if (tA < tB) return 1;
                if (tA > tB) return -1;
                return 0;
            });

            foreach (WorldEntity relicE in relicEList)
            {
                string relicGuid = relicE.worldRelicGuid.Value;

                // A match is taken out of windowTfs below, so whatever is left over at the end has
                // no relic.
                var windowTf = windowTfs.Find(tf => tf.GetComponent<ContTestVillageGalleryRelic>().RelicGuid == relicGuid);
                if (windowTf == null)
                {
                    GameObject o = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Village/GalleryRelic")
                        .CreateInst(RelicRows.transform, false);
                    o.GetComponent<ContTestVillageGalleryRelic>().SetupRelic(relicGuid);
                }
                else
                {
                    windowTf.SetParent(RelicRows.transform);
                    windowTfs.Remove(windowTf);
                }
            }

            // These rows belong to relics that are no longer in the group.
            foreach (Transform tf in windowTfs)
                GameObject.Destroy(tf.gameObject);
        }

        public void OnWorldRelicAnyGuid(WorldEntity entity, string Value)
        {
            // Runs on any relic guid change, including newly added relics.
            UpdateRelicRows();
        }

        private void OnRelicEntityRemoved(IGroup<WorldEntity> group, WorldEntity entity, int index, IComponent component)
        {
            UpdateRelicRows();
        }
    }
}
