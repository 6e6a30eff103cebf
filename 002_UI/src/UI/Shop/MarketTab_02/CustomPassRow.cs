/*
 * Holds plain data for shop pass rewards. CustomPassRow pairs an active flag and a current value
 * with a list of either required or optional entries. PassCustomClass records a currency type, an
 * amount and a start position.
 */
using System.Collections.Generic;
using GameData.JsonObject;
using UnityEngine;
using UI;

namespace UI.Shop.MarketTab_02
{
public class CustomPassRow{
	public bool active;
	public int curMisVal;

	public List<ShopPassRequire> dRequires;
	public List<ShopPassOptional> dOptionals;

	/// <summary>
	/// Each constructor fills only one of the two lists and leaves the other null, so a caller can
	/// tell a required row from an optional one by which list is set.
	/// </summary>
	public CustomPassRow (bool active, int curMisVal, List<ShopPassRequire> dRequires) {
        this.active = active;
        this.curMisVal = curMisVal;
        this.dRequires = dRequires;
    }
    public CustomPassRow (bool active, int curMisVal, List<ShopPassOptional> dOptionals) {
        this.active = active;
        this.curMisVal = curMisVal;
        this.dOptionals = dOptionals;
    }
}


public class PassCustomClass {
	public CrnType Crn;
	public int Amount;
	public Vector2 StartPos;
	public PassCustomClass(CrnType crn, int amount, Vector2 startPos) {
		Crn = crn;
		Amount = amount;
		StartPos = startPos;
	}
}
}
