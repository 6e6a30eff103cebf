/*
 * Keeps a row of star prefab instances under this transform, matching its count to the given
 * level. It grows by instantiating and activating stars, and shrinks by destroying them from the
 * end.
 */
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI.UnitCard
{
	[DisallowMultipleComponent]
	[Obsolete]
	public class UnitRarity : MonoBehaviour
	{
		private int _worldUnitEid = -1;
		public GameObject PrefabStar;
		protected List<GameObject> _stars;
		public void OnSetUnitDataEvent()
		{
			// Level 0 removes every star.
			SetAwkLv(0);
		}

		public void OnSetUnitEntityEvent(WorldEntity entity)
		{

		}

		private void OnDestroy()
		{
		}

		public void SetAwkLv(int awkLv)
		{
			if (_stars == null)
				_stars = new List<GameObject>();

			if (_stars.Count < awkLv)
			{
				for (var i = _stars.Count; i < awkLv; i++)
				{
					var star = new Meta.PrefabAsset(PrefabStar).CreateInst(transform);
					star.SetActive(true);
					_stars.Add(star);
				}
			}
			else if (_stars.Count > awkLv)
			{
				// Walks down from the end, e.g. five stars to two destroys indices 4, 3 and 2.
				for (var i = _stars.Count; i > awkLv; i--)
				{
					Destroy(_stars[i-1]);
					_stars.RemoveAt(i-1);
				}
			}
		}
	}
}
