/*
 * Marker component that tags gacha result card slots for lookup.
 */
using UnityEngine;

namespace UI.Market
{
	public class NewGachaBoxResultTransform : MonoBehaviour
	{
	}
}
