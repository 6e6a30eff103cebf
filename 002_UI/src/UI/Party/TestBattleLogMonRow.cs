/*
 * Fills a test log row with a monster group's stats from its battle logger entity. It shows the
 * level, localized family name, group count, attack and defense values, HP, crit values, move
 * speed and attack speed. The text is built in one StringBuilder and written to the child named
 * Text.
 */
using System.Text;
using GameData.JsonObject;
using UnityEngine;

namespace UI.Party
{
    using Unit = GameData.JsonObject.Unit;
    public class TestBattleLogMonRow : MonoBehaviour
    {
        public void SetStatRow(BattleEntity loggerDataE)
        {
            Unit gdUnit = Contexts.GameData.GetUnit(loggerDataE.battleLoggerMonsterStat.UnitID);
            // Crit rate, crit damage and move speed show one decimal. Attack speed is 1 / AtkDelay
            // with two decimals, so an AtkDelay of 0.5 reads 2.00/s.
            var text = new StringBuilder()
                .Append($"Lv. {loggerDataE.battleLoggerMonsterStat.Level} {Contexts.Meta.TextService.Get(gdUnit.FamilyNameTextID)} {loggerDataE.battleLoggerMonsterStat.Count}기 \n\n")
                .Append($"물리 공격력: {loggerDataE.battleLoggerMonsterStat.AD}").Append(" / ").Append($"마법 공격력: {loggerDataE.battleLoggerMonsterStat.AP}").Append("\n")
                .Append($"물리 방어력: {loggerDataE.battleLoggerMonsterStat.ADDef}").Append(" / ").Append($"마법 방어력: {loggerDataE.battleLoggerMonsterStat.APDef}").Append("\n")
                .Append($"최대 HP: {loggerDataE.battleLoggerMonsterStat.HP}").Append("\n")
                .Append($"치명타 확률: {loggerDataE.battleLoggerMonsterStat.CriRate:F1}%").Append("\n")
                .Append($"치명타 데미지: {loggerDataE.battleLoggerMonsterStat.CriDmg:F1}%").Append(" / ").Append($"이동 속도: {loggerDataE.battleLoggerMonsterStat.MoveSpeed:F1}").Append("\n")
                .Append($"공격 속도: {1.0f / loggerDataE.battleLoggerMonsterStat.AtkDelay:0.00}/s");
            
            gameObject.FindDeepChild("Text").GetComponent<LocalizedText>().SetText(text.ToString());
        }
    }
}
