/*
 * Attaches a GameData.JsonObject.Unit record to a battle entity in the Battle context.
 */
using GameData.JsonObject;
using UnityEngine;

namespace Battle
{
    [Battle]
    public class GDUnitComponent : Entitas.IComponent
    {
        public GameData.JsonObject.Unit GDUnit;
    }
}
