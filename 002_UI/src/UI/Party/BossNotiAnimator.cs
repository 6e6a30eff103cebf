/*
 * Shows either the Org or the China boss notice title on Awake, chosen by the tordenix publish
 * flag, and only when both title objects are assigned.
 */
using UnityEngine;

namespace UI.Party
{
	public class BossNotiAnimator : MonoBehaviour
	{
		private void Awake()
		{
			bool tordenix = Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix;
			if (this.titleOrg && this.titleChina)
			{
				this.titleOrg.SetActive(!tordenix);
				this.titleChina.SetActive(tordenix);
			}
		}

		public GameObject titleOrg;

		public GameObject titleChina;
	}
}
