/*
 * Gives menu items a single call that shows or hides their selected state. M1 toggles one mark
 * object. M2 walks its gates, and for each gate active in the hierarchy it shows the child
 * Dungeon_Normal_Selected and hides Dungeon_Normal, or the reverse.
 */
using System.Collections.Generic;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public abstract class ExpectationMenuItem : MonoBehaviour
{
    public abstract void SetActiveSelectedMark(bool value);
}

public class M1ExpectationMenuItem: ExpectationMenuItem
{
    public GameObject SelectedMark;

    public override void SetActiveSelectedMark(bool value)
    {
        SelectedMark.SetActive(value);
    }
}

public class M2ExpectationMenuItem : ExpectationMenuItem
{
    public List<GameObject> Gates;
    public override void SetActiveSelectedMark(bool value)
    {
        foreach (GameObject Gate in Gates)
        {
            // Inactive gates keep whatever state they had, and missing child names are skipped.
            if (Gate.activeInHierarchy)
            {
                Transform notSelectedImg = Gate.transform.Find("Dungeon_Normal");
                if (notSelectedImg != null)
                    notSelectedImg.gameObject.SetActive(!value);

                Transform selectedImg = Gate.transform.Find("Dungeon_Normal_Selected");
                if (selectedImg != null)
                    selectedImg.gameObject.SetActive(value);
            }
        }
    }
}
