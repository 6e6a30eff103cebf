/*
 * Reward popup opened from EclipseWave's chest button. All of its behavior comes from T2MenuUI.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Eclipse {
    public class EclipseRewardPopup : T2MenuUI
    {
    }
}
