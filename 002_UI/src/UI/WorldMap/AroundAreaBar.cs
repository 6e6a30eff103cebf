/*
 * Shows the current area between its neighbours; each slot hides itself when out of range, and a
 * side shadow shows only when that neighbour exists.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.WorldMap {
	public partial class AroundAreaBar : MonoBehaviour {
		public static int CUR_MAX_AREA = 19;

		public AroundAreaSlot prevSlot;
		public AroundAreaSlot curSlot;
		public AroundAreaSlot nextSlot;

		public GameObject prevShadow;
		public GameObject nextShadow;
		
		public void SetCurArea(int area) {
			prevSlot.SetArea(area - 1);
			curSlot.SetArea(area);
			nextSlot.SetArea(area + 1);
			prevShadow.SetActive(area > 1);
			nextShadow.SetActive(area < CUR_MAX_AREA);
		}

	}
}
