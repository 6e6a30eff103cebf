/*
 * Passes an OnFinish call on to the listeners of AnimationFinisehdEvent, so handlers set in the
 * Unity inspector can react to it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;




using Entitas;

using GameEnums;
using GameData.JsonObject;
using FF.Types;
using FF.Types.Valu;
using FENVOLIA.Backend;
using FF.GameLog;
using Utilities;

using UI.IconGrids;
using UI.Icons;
using FF.Res;

namespace UI.GearDetailInfoPopup.Enchant
{
public class GearMagicEnchantAnimationFinish : MonoBehaviour
{
	public UnityEvent AnimationFinisehdEvent = null;

	public void OnFinish()
	{
		this.AnimationFinisehdEvent.Invoke();
	}
}
}
