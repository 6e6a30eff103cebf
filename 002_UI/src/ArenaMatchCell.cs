/*
 * Shows one arena opponent as a row. RefreshInfo stores the opponent's game UID, reads that
 * player's social entity, and fills the portrait, nickname, party power, arena points and ticket
 * cost from it. The portrait is a pooled icon that each refresh returns before taking a new one,
 * and that OnDestroy also returns, so a reused row holds only one icon at a time. The battle
 * button checks the ticket count and then opens the lobby for the stored UID.
 */
using FF;
using FF.Res;
using UI;
using UI.Icons;
using UI.Village.Office;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public class ArenaMatchCell : MonoBehaviour
{
    public Transform AccountIconSlot;

    private AccountIcon _accountIcon;
    public Text Nickname;
    public Text Power;
    public Text Score;
    public Text Ticket;

    private string _plGaUID;

    private void OnDestroy()
    {
        CleanUpAccountIcon();
    }

    public void RefreshInfo(PlayerInfoWithAlr platerInfoWithAlr)
    {
        this._plGaUID = platerInfoWithAlr.plGaUID;
        var userSelfE = Contexts.World.GetSocialUserEntity(this._plGaUID);
        this.UpdateAccIcon(userSelfE);
        this.UpdateName(userSelfE);
        this.UpdatePower(userSelfE);
        this.UpdateScore(platerInfoWithAlr.alr);
        this.SetTicket();
    }

    /// <summary>
    /// Returns the previous icon to the pool first, because ArenaMatching reuses rows and refreshes
    /// them again on every opponent list.
    /// </summary>
    private void UpdateAccIcon(WorldEntity userSelfE)
    {
        if (this._accountIcon != null)
            this.CleanUpAccountIcon();

        this._accountIcon = (AccountIcon) IconPool.Instance.Get("AccountIcon", null, false);
        var spriteName = userSelfE.SocialPortrait;
        this._accountIcon.Init(spriteName);
        this._accountIcon.transform.SetParent(this.AccountIconSlot, false);
        // The touch panel is turned off, so the portrait in this row does not react to clicks.
        this._accountIcon.TouchPanel.SetActive(false);
    }

    private void UpdateName(WorldEntity userSelfE)
    {
        this.Nickname.text = userSelfE.SocialNickname;
    }

    private void UpdatePower(WorldEntity userSelfE)
    {
        // The party is looked up by the "Arena" key and the entity's party sub ID, so it must
        // exist before this row refreshes; UpdateOpponentRows builds every party before it calls
        // RefreshScroll.
        var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", userSelfE.worldSocialPartySubID.Value);
        var enemyParty = Contexts.WorldInstService.GetEnemyParty(enemyPartyID);
        this.Power.text = Contexts.WorldUnitHelperService.GetPartyPower(enemyParty)
            .FormattedStr(FFInteger.FormatType.Comma);
    }

    private void UpdateScore(ArenaLoopRecord arenaLoopRecord)
    {
        this.Score.text = arenaLoopRecord.point.ToString();
    }

    private void SetTicket()
    {
        // Always shows a cost of 1; the value is not read from the inventory or game data.
        this.Ticket.text = 1.ToString();
    }

    private void CleanUpAccountIcon()
    {
        if (this._accountIcon == null)
            return;

        // Detaching before the return keeps the pooled icon out of this row's slot; the null guard
        // lets OnDestroy call this even when no icon is held.
        this._accountIcon.transform.SetParent(null, false);
        GameObjectPool<string, Icon>.Return(this._accountIcon);
        this._accountIcon = null;
    }

    public void OnClickBattleStart()
    {
        // A count of zero or less shows a shortage toast and stops before the lobby opens.
        if (Contexts.World.GetInvenItemCount("ARENA_TICKET") <= 0)
        {
            UIOpener.OpenToastMessage("ARENA_TICKET_DEFICIENCY_CLI");
            return;
        }

        UIOpener.OpenMenuUI("ui_arena", "ArenaLobby", delegate(GameObject go) { go.GetComponent<ArenaLobby2>().Init(this._plGaUID); });
    }
}
