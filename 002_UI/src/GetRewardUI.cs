/*
 * Shows a list of battle rewards as pooled icons that open a tooltip when clicked, and returns
 * every icon to the pool when the panel is destroyed.
 */
using System;
using System.Collections.Generic;
using FF.Types.Valu;
using GameData.JsonObject;
using FF;
using FF.Types;
using UI;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using Utilities;
using Action = System.Action;

public class GetRewardUI : T2MenuUI
{
    public Transform Content;
    private List<Icon> icons = new List<Icon>();

    public void Init(List<ValuObj> btlRewards)
    {
        for (int i = 0; i < btlRewards.Count; i++)
        {
            // Declared inside the loop, so each click handler keeps its own reward rather than the
            // last one.
            ValuObj valuObj = btlRewards[i];
            var icon = IconPool.Instance.Get(valuObj, Content);
            icon.gameObject.SetActive(true);
            icon.TouchPanel.SetActive(true);
            icon.PointerClickEvent.AddListener(delegate(PointerEventData eventData)
            {
                UIOpener.OpenInfoTooltipOrPopup(eventData, valuObj);
            });
            // Each icon is kept in the list so that OnDestroy can return it to the pool.
            icons.Add(icon);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        foreach (var icon in icons)
        {
            GameObjectPool<string, Icon>.Return(icon);
        }
        icons.Clear();
    }
}
