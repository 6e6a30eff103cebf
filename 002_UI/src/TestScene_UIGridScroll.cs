/*
 * Timing test for a large scroll grid. Start creates 1000 empty placeholder icons, parents them to
 * the grid, and warms the icon pool with 100 gold icons, logging how long each step takes. Each
 * Update then gives a pooled gold icon to every placeholder that has become visible, and returns
 * the icon of every placeholder that is no longer visible. _iconsOff and _iconsOn split the
 * placeholders between those two states.
 */
using FF.Types.Valu;
using Meta;
using System.Collections.Generic;
using System.Diagnostics;
using UI.Icons;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TestScene_UIGridScroll : MonoBehaviour
{
    public GameObject TestGridContent;

    const int SlotCount = 1000;
    /// <summary>
    /// A placeholder is in exactly one of the two lists, and its IsIconSet is true only while it is
    /// in _iconsOn.
    /// </summary>
    List<EmptyIcon> _iconsOff = new List<EmptyIcon>();
    List<EmptyIcon> _iconsOn = new List<EmptyIcon>();

    void Start()
    {
        PrefabAsset empIconPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_icon", "EmptyIcon");

        Stopwatch sw = Stopwatch.StartNew();
        for (int i = 0; i < SlotCount; i++)
        {
            _iconsOff.Add(empIconPrefab.CreateInst(null).GetComponent<EmptyIcon>());
        }
        sw.Stop();
        UnityEngine.Debug.Log($"UIGridScroll (create {SlotCount} empty icons) = {sw.ElapsedMilliseconds}ms");

        sw.Restart();
        foreach (var e in _iconsOff)
        {
            e.transform.SetParent(TestGridContent.transform, false);
        }
        // The layout is rebuilt at once, so placeholder positions are known before the first
        // Update checks visibility.
        LayoutRebuilder.ForceRebuildLayoutImmediate(TestGridContent.GetComponent<RectTransform>());
        sw.Stop();
        UnityEngine.Debug.Log($"UIGridScroll (adding {SlotCount} empty icons) = {sw.ElapsedMilliseconds}ms");

        //// warming up beginning here
        sw.Restart();

        // Taking 100 icons and returning them all leaves the pool holding ready instances for
        // Update.
        int preSpawnCount = 100;
        List<Icon> preSpawned = new List<Icon>();
        for (int i = 0; i < preSpawnCount; i++)
        {
            Icon goldIcon = IconPool.Instance.Get(ValuObj.CreateValuCRN(CrnType.gold, 123456, false), null, false);
            preSpawned.Add(goldIcon);
        }
        foreach (var g in preSpawned)
        {
            IconPool.Return(g);
        }

        sw.Stop();
        UnityEngine.Debug.Log($"UIGridScroll (pre create 100 gold icons) = {sw.ElapsedMilliseconds}ms");

        sw.Restart();
    }

    void Update()
    {
        Stopwatch sw = Stopwatch.StartNew();

        int onCount = 0;
        // Both loops run backwards, so RemoveAt(i) does not shift the entries still to be visited.
        for (int i = _iconsOff.Count - 1; i >= 0; i--)
        {
            EmptyIcon empIcon = _iconsOff[i];
            if (empIcon.IsVisible && !empIcon.IsIconSet)
            {
                // The icon is made a child of the placeholder; the second loop relies on it being
                // child 0.
                Icon icon = IconPool.Instance.Get(ValuObj.CreateValuCRN(CrnType.gold, 123456, false), empIcon.transform, false);
                icon.gameObject.SetActive(true);
                icon.PointerClickEvent.AddListener(delegate (PointerEventData eventData)
                {
                    // Clicking removes this listener before returning the icon, so the pooled icon
                    // does not keep this closure. The placeholder is then destroyed and removed
                    // from _iconsOn.
                    icon.PointerClickEvent.RemoveAllListeners();

                    IconPool.Return(icon);

                    _iconsOn.Remove(empIcon);
                    GameObject.Destroy(empIcon.gameObject);
                });

                empIcon.IsIconSet = true;
                _iconsOff.RemoveAt(i);
                _iconsOn.Add(empIcon);
                onCount++;
            }
        }

        int offCount = 0;
        for (int i = _iconsOn.Count - 1; i >= 0; i--)
        {
            EmptyIcon empIcon = _iconsOn[i];
            if (!empIcon.IsVisible && empIcon.IsIconSet)
            {
                // Assumes the pooled icon is the placeholder's first child.
                Icon icon = empIcon.transform.GetChild(0).GetComponent<Icon>();
                icon.PointerClickEvent.RemoveAllListeners();
                IconPool.Return(icon);

                empIcon.IsIconSet = false;
                _iconsOn.RemoveAt(i);
                _iconsOff.Add(empIcon);
                offCount++;
            }
        }

        if (onCount > 0)
        {
            UnityEngine.Debug.Log($"UIGridScroll: onCount = {onCount}");
        }
        if (offCount > 0)
        {
            UnityEngine.Debug.Log($"UIGridScroll: offCount = {offCount}");
        }

        sw.Stop();
        // The timing is logged only on frames where at least one icon was added or returned.
        if (onCount > 0 || offCount > 0)
        { UnityEngine.Debug.Log($"UIGridScroll on/off = {sw.ElapsedMilliseconds}ms"); }
    }
}
