/*
 * An IconSlot that also exposes a BossPanel GameObject reference.
 */
using UnityEngine;

namespace UI.IconSlots
{
    public class MonsterIconSlot : IconSlot
    {
        public GameObject BossPanel;    }
}
