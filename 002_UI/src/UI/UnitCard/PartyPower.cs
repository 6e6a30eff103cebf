/*
 * Holds no code and only requires a Text component on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.UnitCard
{
	[RequireComponent(typeof(Text))]
	public class PartyPower : MonoBehaviour
	{
	}
}
