/*
 * Requires a ValuCardFrameColorGrade on the same GameObject and exposes it through a public field
 * for assignment.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UnitCard
{
  [RequireComponent(typeof(ValuCardFrameColorGrade))]
  public class CurrencyCardFrameColorSetter : MonoBehaviour
  {
    public ValuCardFrameColorGrade valuCardFrameColorGrade;

    public void OnSetValuObj(ValuObj valuObj)
    {
    }
  }
}
