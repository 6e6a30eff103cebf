/*
 * A serializable UnityEvent carrying the clicked MonsterCard, so click handlers can be wired in
 * the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using FENVOLIA.Backend;
using GameData.JsonObject;
using UI.Boutique;

namespace UI.AlchemistHouse
{
    [System.Serializable]
    public class MonsterCardClickEvent : UnityEvent<MonsterCard>
    {
        
    }
}
