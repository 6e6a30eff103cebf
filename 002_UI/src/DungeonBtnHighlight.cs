/*
 * Switches a list of highlight objects on or off together; they start hidden in Awake, and
 * ExpectationMenuBar turns one button's set on at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public class DungeonBtnHighlight : MonoBehaviour
{
    public List<GameObject> DungeonSelectedList;
    void Awake()
    {
       SetHighlight(false);
    }

    public void SetHighlight(bool on)
    {
        DungeonSelectedList.ForEach((highlight) =>
        {
            highlight.SetActive(on);
        });
    }
}
