using System.Collections.Generic;
using GameEnums;
using UI.CollectBook;
using Utilities;

namespace UI.Unit
{
    /// <summary>
    /// Popup with every stat of a unit, one row each in StatRows' order: HP, HP restore, AD, AP,
    /// AD and AP defence, AD and AP dodge, AD and AP hit, critical rate and damage, move speed,
    /// attack delay and cool time. Rows past the stat count are hidden.
    /// </summary>
    public class UnitDetailStatInfo : T2MenuUI
    {
        public List<UnitDetailInfoStatRow> StatRows = new List<UnitDetailInfoStatRow>();

        public void Init(CollectBookUnitStatInfo statInfo)
        {
            var stats = new List<KeyValuePair<StatTypeEnum, string>>
            {
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.HP, statInfo.HP.FormattedStr()),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.HP_RESTORE, statInfo.HPRestore.FormattedStr()),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.AD, statInfo.AD.FormattedStr()),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.AP, statInfo.AP.FormattedStr()),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.AD_DEF, statInfo.ADDef.FormattedStr()),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.AP_DEF, statInfo.APDef.FormattedStr()),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.AD_DOD, statInfo.ADDod.ToString("0.##")),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.AP_DOD, statInfo.APDod.ToString("0.##")),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.AD_HIT, statInfo.AdHit.ToString("0.##")),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.AP_HIT, statInfo.ApHit.ToString("0.##")),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.CRIR, statInfo.CriRate.ToString("0.##")),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.CRID, statInfo.CriDmg.ToString("0.##")),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.MSPD, statInfo.MoveSpeed.ToString("0.##")),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.ADLY, statInfo.AtkDelay.ToString("0.##")),
                new KeyValuePair<StatTypeEnum, string>(StatTypeEnum.COOL, statInfo.CoolTime.ToString("0.##")),
            };

            for (int i = 0; i < StatRows.Count; i++)
            {
                StatRows[i].gameObject.SetActive(i < stats.Count);
                if (i >= stats.Count)
                    continue;

                StatRows[i].StatTypeText.SetText(LocalizedText.GetStatTypeTextID(stats[i].Key));
                StatRows[i].StatValueText.text = stats[i].Value;
            }
        }
    }
}
