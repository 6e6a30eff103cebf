/*
 * Shows one arena battle report as a row: the opposing player's portrait and nickname, the point
 * change, the minutes since the battle and a ticket cost. RefreshInfo picks the player who is not
 * the local user, reads that player's social entity, and fills each field from it and from the
 * report. The portrait is a pooled icon kept across refreshes and returned on destroy. A separate
 * method builds an enemy party for "abyss#" opponents from the report's first wave spawn, in the
 * same way as the opponent list.
 */
using FF;
using FF.Res;
using System.Linq;
using UI;
using UI.Icons;
using UI.Village.Office;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public class ArenaReportCell : MonoBehaviour
{
    public Transform AccountIconSlot;

    private AccountIcon _accountIcon;
    public Text Nickname;
    public Text ReportTime;
    public Text TicketNum;
    public Text Score;

    private string _plGaUID;

    private void OnDestroy()
    {
        CleanUpAccountIcon();
    }

    public void RefreshInfo(FF.Res.ArenaReport report)
    {
        var userSelfId = Contexts.World.GetUserIDSelf();
        // If someone else attacked, the row shows the attacker; if the local user attacked, it
        // shows the other player.
        this._plGaUID = report.atkPlGaUID != userSelfId ? report.atkPlGaUID : report.othPlGaUID;
        var userSelfE = Contexts.World.GetSocialUserEntity(this._plGaUID);
        this.UpdateAccIcon(userSelfE);
        this.UpdateName(userSelfE);
        this.UpdateScore(report);
        this.SetReportTime(report);
        this.SetTicketNum();
    }

    /// <summary>
    /// Gives an "abyss#" opponent a fixed portrait and nickname, then fills a fresh "Arena" party
    /// from the first wave spawn: each group's units, then the boss, each with its bonus data.
    /// Other UIDs build nothing, and a missing wave spawn leaves the party empty.
    /// </summary>
    private void UpdateAIParty(FF.Res.ArenaReport report)
    {
        if (report.othPlGaUID.Contains("abyss#"))
        {
            var instID = System.Guid.NewGuid().ToString();
            var enemyE = Contexts.World.GetSocialUserEntity(report.othPlGaUID);
            enemyE.SetSocialPlayerInfo(new FF.Res.PlayerInfo
            {
                plGaUID = report.othPlGaUID,
                portrait = "USP_UNIT_SHIRLEY_CLASSIC",
                nickname = "abyss"
            });
            enemyE.SetSocialArenaInfo(report.othAlrMD, instID);
            Contexts.WorldInstService.CreateWorldInstEnemyParty("Arena", instID);
            var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", instID);

            var waveSpawn = report.othAlrMD.dfPartyInfo.waveSpawns?.FirstOrDefault();
            if (waveSpawn != null)
            {
                foreach (var group in waveSpawn.Groups)
                {
                    foreach (var unitInfo in group.UnitInfos)
                    {
                        var worldInstEnemyUnit = Contexts.WorldInstService.CreateWorldInstEnemyUnit(
                            unitInfo.UnitID, unitInfo.Level, enemyPartyID, null, null);
                        Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldInstEnemyUnit,
                            unitInfo.Rarity, (float) unitInfo.ATKFactor, (float) unitInfo.HPFactor, unitInfo.GearGrade,
                            unitInfo.GearUpgrade);
                        Contexts.WorldInstService.JoinEnemyParty(worldInstEnemyUnit, enemyPartyID);
                    }
                }

                var bossInfo = waveSpawn.BossInfo;
                if (bossInfo != null)
                {
                    var worldInstEnemyUnit = Contexts.WorldInstService.CreateWorldInstEnemyUnit(
                        bossInfo.UnitID, bossInfo.Level, enemyPartyID, null, null);
                    Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldInstEnemyUnit,
                        bossInfo.Rarity, (float) bossInfo.ATKFactor, (float) bossInfo.HPFactor, bossInfo.GearGrade,
                        bossInfo.GearUpgrade);
                    Contexts.WorldInstService.JoinEnemyParty(worldInstEnemyUnit, enemyPartyID);
                }
            }
        }
    }

    private void UpdateAccIcon(WorldEntity userSelfE)
    {
        // Unlike the opponent row, an existing icon is kept and initialised again rather than
        // returned to the pool.
        if (this._accountIcon == null)
            this._accountIcon = (AccountIcon) IconPool.Instance.Get("AccountIcon", null, false);

        var spriteName = userSelfE.SocialPortrait;
        this._accountIcon.Init(spriteName);
        this._accountIcon.transform.SetParent(this.AccountIconSlot, false);
        this._accountIcon.TouchPanel.SetActive(false);
    }

    private void UpdateName(WorldEntity userSelfE)
    {
        this.Nickname.text = userSelfE.SocialNickname;
    }

    private void UpdateScore(FF.Res.ArenaReport report)
    {
        // Shows the change from the previous points: 980 after 1000 gives "-20" in red, 1020 gives
        // "+20", and no change gives "+0".
        var score = report.point - report.lastPoint;
        if (score < 0)
        {
            Score.text = score.ToString();
            this.Score.color = new Color(1, 0, 0);
        }
        else
            this.Score.text = "+" + score;
    }

    private void SetReportTime(FF.Res.ArenaReport report)
    {
        // The elapsed time is divided by 60 and floored, so a difference of 150 shows 2; both
        // values must come from the same clock.
        var time = (float)Contexts.Start.startGameTime.Value - report.startT;
        ReportTime.text = Mathf.Floor(time / 60f) + "分钟前";
    }
    private void SetTicketNum()
    {
        // Always shows a ticket cost of 1.
        this.TicketNum.text = 1.ToString();
    }
    private void CleanUpAccountIcon()
    {
        if (this._accountIcon == null)
            return;

        // Detached before it goes back to the pool; the null guard makes repeated calls harmless.
        this._accountIcon.transform.SetParent(null, false);
        GameObjectPool<string, Icon>.Return(this._accountIcon);
        this._accountIcon = null;
    }
    
    public void OnClickBattleStart()
    {
        // Needs at least one ARENA_TICKET; otherwise a toast appears and the lobby stays closed.
        if (Contexts.World.GetInvenItemCount("ARENA_TICKET") <= 0)
        {
            UIOpener.OpenToastMessage("ARENA_TICKET_DEFICIENCY_CLI");
            return;
        }

        UIOpener.OpenMenuUI("ui_arena", "ArenaLobby", delegate(GameObject go) { go.GetComponent<ArenaLobby2>().Init(this._plGaUID); });
    }
}
