/*
 * Shows a tooltip bubble above a dungeon button and hides it once the scrolled content moves. The
 * string overload maps a battle name to a dungeon type. The type overload activates the object,
 * places it at the top centre of the given rect, sets the localized text, fires the Enter
 * animation and records Content's anchored position. Update compares against that record and
 * closes the tooltip as soon as the content has moved.
 */
using UnityEngine;

public class DungeonEnterTooltip : MonoBehaviour
{
    public Animator Animator;
    public LocalizedText Text;
    public RectTransform Content;
    Vector2 OpenPosition;

    public void SettungDungeonTooltip(bool on, string battlename, RectTransform rect = null)
    {
        // Battle names not listed below stay NONE, for which GetDungeonEnterTooltip returns an
        // empty string.
        EExpectaionType type = EExpectaionType.NONE;
        switch (battlename)
        {
            case "EclipseBattle":
                type = EExpectaionType.ECLIPSE;
                break;
            case "AssaultBattle":
                type = EExpectaionType.ASSAULT;
                break;
            case "ClashBattle":
                type = EExpectaionType.CLASH;
                break;
            case "AbyssBattle":
                type = EExpectaionType.ABYSS;
                break;
            case "IncidentGoldBattle":
            case "IncidentCrystalBattle":
            case "IncidentEssenceBattle":
                type = EExpectaionType.DUNGEON;
                break;
            case "NightmareBattle":
                type = EExpectaionType.NIGHTMARE;
                break;
        }
        SettungDungeonTooltip(on, type, rect);
    }

    public void SettungDungeonTooltip(bool on, EExpectaionType dungeon, RectTransform rect = null)
    {
        gameObject.SetActive(on);
        if (!on)
            return;

        // Without a rect the tooltip is only shown; its position, text and recorded open position
        // keep their earlier values.
        if (rect == null)
            return;

        Vector3[] corners = new Vector3[4];
        rect.GetWorldCorners(corners);
        // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so x is the
        // midpoint of the bottom edge and y the top edge; e.g. corners at x 100 and 300 give x
        // 200.
        float x = (corners[3].x - corners[0].x) / 2 + corners[0].x;
        float y = corners[1].y;
        transform.position = new Vector2(x, y);

        Text.SetText(GetDungeonEnterTooltip(dungeon));
        RunAnimation();
        // Recorded after placing and animating, so Update only reacts to a later scroll of
        // Content.
        OpenPosition = Content.anchoredPosition;
    }
    string GetDungeonEnterTooltip(EExpectaionType dungeon)
    {
        string Text = string.Empty;
        switch (dungeon)
        {
            case EExpectaionType.DUNGEON:
                Text = "EXPEDITION_BUBBLE_TIP_EVENT";
                break;
            case EExpectaionType.ABYSS:
            case EExpectaionType.NIGHTMARE:
            case EExpectaionType.ECLIPSE:
            case EExpectaionType.ASSAULT:
            case EExpectaionType.CLASH:
                // The enum name becomes the key suffix, e.g. ABYSS gives
                // EXPEDITION_BUBBLE_TIP_ABYSS.
                Text = string.Format("EXPEDITION_BUBBLE_TIP_{0}", dungeon);
                break;

        }
        return Text;
    }

    void OnEnable()
    {
        RunAnimation();
    }

    void OnDisable()
    {
        // Clears an Enter trigger that was not yet consumed, so it cannot fire on a later enable.
        OnFinish();
    }

    void Update()
    {
        if (OpenPosition != Content.anchoredPosition)
        {
            SettungDungeonTooltip(false, EExpectaionType.NONE, null);
            // Reset so the next open starts from a fresh recorded position.
            OpenPosition = Vector2.zero;
        }
    }

    void RunAnimation()
    {
        Animator.SetTrigger("Enter");
    }

    public void OnFinish()
    {
        Animator.ResetTrigger("Enter");
    }
}
