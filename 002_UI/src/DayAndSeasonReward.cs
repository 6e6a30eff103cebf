/*
 * Shows the local user's arena rank with the daily and weekly rewards for it. Start reads the rank
 * once, then fills a fixed timer text, the rank, and one reward icon per type. Each icon comes
 * from the pool, opens a tooltip for its reward when clicked, and is kept in a two-slot array that
 * OnDestroy returns to the pool.
 */
using Text = UnityEngine.UI.Text;
using System.Linq;
using static FF.GameInst;
using GameData.JsonObject;
using FF.Types.Valu;
using FF;
using FENVOLIA.Backend;
using FF.Types;
using UI;
using UI.Icons;
using UI.Village.Office;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

public class DayAndSeasonReward : T2MenuUI
{
    private Icon[] _icons = new Icon[2];
    public Text Timer;
    public Text Rank;
    public Transform DayIconSolt;
    public Transform SeasonIconSolt;

    protected override void Start()
    {
        base.Start();
        int myRank = Contexts.World.GetUserSelf().worldArenaArenaRank.Value;
        this.SetTimer();
        this.SetRank(myRank);
        this.SetReward(myRank);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // A slot stays null when there are no tiers, and Unity's bool check on icon also skips
        // destroyed objects.
        foreach (var icon in _icons)
            if (icon)
                GameObjectPool<string, Icon>.Return(icon);
    }

    private void SetTimer()
    {
        Timer.text = "08:00:00";
    }

    private void SetRank(int myRank)
    {
        Rank.text = myRank.ToString();
    }

    private void SetReward(int myRank)
    {
        var tiers = Contexts.GameData.GetList<ArenaTierReward>();
        // With no tiers, no icons are made and both slots stay null.
        if (tiers.Count == 0) return;
        var dayValu = GetValuObj(tiers, myRank, "daily");
        _icons[0] = GetIcon(dayValu, DayIconSolt);
        // The season icon uses the tier whose id contains "weekly".
        var seasonValu = GetValuObj(tiers, myRank, "weekly");
        _icons[1] = GetIcon(seasonValu, SeasonIconSolt);
    }

    /// <summary>
    /// Picks the tier whose id contains rewType and whose range holds the rank, with left inclusive
    /// and right exclusive: rank 10 fits left 1 and right 11, while rank 11 does not.
    /// </summary>
    private ValuObj GetValuObj(System.Collections.Generic.List<ArenaTierReward> tiers, int myRank, string rewType)
    {
        // A rank of zero or less falls back to the last tier of the reward type. If no tier matches
        // a positive rank, FirstOrDefault returns null.
        var tierReward = myRank > 0
            ? tiers.Where(e => e.left <= myRank && myRank < e.right && e.id.Contains(rewType)).FirstOrDefault()
            : tiers.LastOrDefault(e => e.id.Contains(rewType));
        // Only the first reward of the chosen tier is shown.
        return tierReward.arrValus.FirstOrDefault();
    }

    private Icon GetIcon(ValuObj valu, Transform parent)
    {
        var icon = IconPool.Instance.Get(valu, parent, false);
        icon.gameObject.SetActive(true);
        icon.TouchPanel.SetActive(true);
        icon.PointerClickEvent.AddListener(delegate(PointerEventData eventData)
        {
            UIOpener.OpenInfoTooltipOrPopup(eventData, valu);
        });
        return icon;
    }
}
