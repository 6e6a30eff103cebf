/*
 * Popup showing how many pieces of each gear part (GA, GB and GC) a decomposition produced. The
 * close button, the OK button and the Android back button all just close it.
 */
using System.Collections.Generic;
using GameEnums;
using UnityEngine.UI;

namespace UI.Blacksmith
{
    public class GearDecompositionResult : T2MenuUI
    {
        public Text GAPieceCountText;
        public Text GBPieceCountText;
        public Text GCPieceCountText;
        
        public AnimationButton CloseButton;

        public void Init(Dictionary<GameEnums.GearPart, int> allPieceCount)
        {
            // The dictionary indexer throws KeyNotFoundException if any of the three parts is
            // missing.
            GAPieceCountText.text = $"{allPieceCount[GameEnums.GearPart.GA]}";
            GBPieceCountText.text = $"{allPieceCount[GameEnums.GearPart.GB]}";
            GCPieceCountText.text = $"{allPieceCount[GameEnums.GearPart.GC]}";
        }

        public void OnClickCloseButton()
        {
            Close();
        }

        public void OnClickOKButton()
        {
            Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }
    }
}
