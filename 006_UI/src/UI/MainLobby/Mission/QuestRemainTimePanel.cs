/*
 * Shows the time left until the first open AsmtV2 instance of one quest type ends. Init stores the
 * type and draws once, and Update redraws every frame until CleanUp clears the flag. The text
 * turns red when an hour or less remains. When no instance is open or its end time has passed, the
 * text and color stay as last drawn.
 */
using System;
using FF;
using FF.GameOpera.JsonObject;
using Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace UI.MainLobby.Mission
{
    public class QuestRemainTimePanel : MonoBehaviour
    {
        private Color _red = new Color32(255, 104, 75, 255);

        private Color _white = new Color32(219, 217, 211, 255);

        private bool _isInitialized = false;

        private string _type;

        public Text RemainTimeText;

        public void Init(string type)
        {
            _isInitialized = true;
            _type = type;

            UpdateRemainTimeText();
        }

        public void CleanUp()
        {
            _isInitialized = false;

            _type = string.Empty;
        }

        public void UpdateRemainTimeText()
        {
            double gameTime = Contexts.Start.startGameTime.Value;

            var instsOfCOAsmt =
                Contexts.Start.GetOpenInstsForCmTypeID(null, ContOpenFeat.AsmtV2, gameTime, _type);

            if (instsOfCOAsmt.Count < 1)
                return;

            double eT = instsOfCOAsmt[0].edT;
            // 종료되서 서버에서 보내주지 않는 경우 남은 시간 계산을 멈춘다.
            if (eT < gameTime)
                return;

            // d + h + m 계산
            double remainTimeSec = (double)eT - gameTime;

            // d, h, m 형식으로 리턴
            string formattedTimeStr = TextFormatter.FormatTimeStringByInGame(remainTimeSec);

            // Example: 5400 seconds left stays white, while 1800, or exactly 3600, turns red. The
            // color is assigned only when it differs.
            if (3600 < remainTimeSec)
            {
                if (RemainTimeText.color != this._white)
                {
                    RemainTimeText.color = this._white;
                }
            }
            else
            {
                if (RemainTimeText.color != this._red)
                {
                    RemainTimeText.color = this._red;
                }
            }

            RemainTimeText.text = formattedTimeStr;
        }

        private void Update()
        {
            if(!_isInitialized)
                return;

            UpdateRemainTimeText();
        }
    }
}
