/*
 * Has no behaviour of its own; it only requires a Text component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.UnitCard
{
	[RequireComponent(typeof(Text))]
	public class UnitPower : MonoBehaviour
	{
	}
}
