/*
 * Shows the normal or the locked panel of a menu bar button once at Start, based on the unlock
 * state of its dungeon type.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIExpectationMenuBarButton : MonoBehaviour
{
    public GameObject NormalPanel;
    public GameObject LockedPanel;

    public EExpectaionType ExpectationType;

    public void Start()
    {
        Dictionary<EExpectaionType, string> dungeonUnlockId = new Dictionary<EExpectaionType, string>()
        {
            { EExpectaionType.CLASH, "dungeon_clash" },
            { EExpectaionType.ECLIPSE, "dungeon_eclipse" },
            { EExpectaionType.NIGHTMARE, "dungeon_nightmare" },
            { EExpectaionType.ASSAULT, "dungeon_assault" },
        };

        // DUNGEON, ABYSS and any other type without an unlock ID here keep their panels as set in
        // the scene, and the state is not rechecked after Start.
        if (dungeonUnlockId.ContainsKey(ExpectationType))
        {
            var unlockId = dungeonUnlockId[ExpectationType];
            var isUnlocked = Contexts.World.IsUnlocked(unlockId);

            NormalPanel.SetActive(isUnlocked);
            LockedPanel.SetActive(!isUnlocked);
        }
    }
}
