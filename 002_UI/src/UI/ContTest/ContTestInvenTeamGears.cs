/*
 * Lists gear rows for every gear entity, or only those whose unit guid matches once SetUnitGuid
 * has set one. UpdateGearRows rebuilds the rows on start, on a unit change, when any gear guid is
 * added or replaced (through an any-listener on a helper entity), and when an entity leaves the
 * gear-guid group. The list therefore follows the world without per-row bookkeeping.
 */
using System.Linq;
using Entitas;
using FF;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UI.ContTest
{
	public class ContTestInvenTeamGears : ContTestWindowBase, IWorldGearAnyGuidListener
	{
		string _unitGuid;
		public GameObject GearRows;

		WorldEntity _addListenerE;
		IGroup<WorldEntity> _gearGroupE;

		protected override void Start()
		{
			base.Start();
			UpdateGearRows();

			_addListenerE = Contexts.World.CreateEntity();
			_addListenerE.AddWorldGearAnyGuidListener(this);

			_gearGroupE = Contexts.World.GetGroup(WorldMatcher.WorldGearGuid);
			_gearGroupE.OnEntityRemoved += OnGearEntityRemoved;
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();

			_addListenerE?.RemoveWorldGearAnyGuidListener(this);
			_addListenerE?.Destroy();
			_addListenerE = null;

			_gearGroupE.OnEntityRemoved -= OnGearEntityRemoved;
			_gearGroupE = null;
		}

		public void SetUnitGuid(string unitGuid)
		{
			_unitGuid = unitGuid;
			UpdateGearRows();
		}

		/// <summary>
		/// Reconciles rows with entities. All rows are detached, rows whose guid is still present
		/// are reattached in entity order, missing ones are created from the prefab, and leftovers
		/// are destroyed. Example: rows A and B with entities B and C keep B, create C and destroy
		/// A.
		/// </summary>
		void UpdateGearRows()
		{
			var gearRowTfs = GearRows.transform.Cast<Transform>().ToList();
			GearRows.transform.DetachChildren();
			var gearEs = Contexts.World.GetGroup(WorldMatcher.WorldGearGuid).GetEntities().ToList();
			if (!string.IsNullOrEmpty(_unitGuid))
			{
				gearEs = gearEs.FindAll(e => e.worldGearUnitGuid.Value == _unitGuid);
			}
			foreach (var gearE in gearEs)
			{
				var gearGuid = gearE.worldGearGuid.Value;
				var gearRowTf = gearRowTfs.Find(tf => tf.GetComponent<ContTestInvenTeamGear>().GearGuid == gearGuid);
				if (gearRowTf == null)
				{
					//show new row.
					Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Inven/TeamGear")
						.CreateInst(GearRows.transform, false).GetComponent<ContTestInvenTeamGear>().SetupGear(gearGuid);
				}
				else
				{
					gearRowTf.SetParent(GearRows.transform);
					gearRowTfs.Remove(gearRowTf);
				}
			}

			foreach(var gearRowTf in gearRowTfs)
			{
				Destroy(gearRowTf.gameObject);
			}
		}

		public void OnWorldGearAnyGuid(WorldEntity entity, string Value)
		{
			UpdateGearRows();
		}

		void OnGearEntityRemoved(IGroup<WorldEntity> group, WorldEntity entity, int index, IComponent component)
		{
			UpdateGearRows();
		}
	}
}
