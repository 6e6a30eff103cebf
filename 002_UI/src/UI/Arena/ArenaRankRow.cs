/*
 * Ranking row filled through setters. SetRank stores the rank and forwards it to SetRankEvent;
 * SetPlGaUID stores the id and shows that user's arena point. The party info button opens
 * PartyInfoPopup with the stored id and rank.
 */
using UI.EntryBattleTab.Arena;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Arena
{
    [DisallowMultipleComponent]
    public class ArenaRankRow : MonoBehaviour
    {
        public Text NicknameText;
        public Text RankPointText;
        public SetIntEvent SetRankEvent;

        string _plGaUID;
        int _rank;

        public void SetRank(int value)
        {
            _rank = value;
            SetRankEvent.Invoke(_rank);
        }

        public void SetNickname(string value)
        {
            NicknameText.text = value;
        }

        /// <summary>
        /// Requires a social user entity with arena info (SocialAlr) and a party sub ID for this
        /// id.
        /// </summary>
        public void SetPlGaUID(string value)
        {
            _plGaUID = value;
            var userE = Contexts.World.GetSocialUserEntity(_plGaUID);
            var partySubID = userE.worldSocialPartySubID.Value;
            var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", partySubID);
            var enemyPartyE = Contexts.WorldInstService.GetEnemyParty(enemyPartyID);

            RankPointText.text = System.Convert.ToString(userE.SocialAlr.point);
        }

        /// <summary>
        /// Uses the values from the latest SetPlGaUID and SetRank calls; the rank is 0 if SetRank
        /// was never called.
        /// </summary>
        public void OnPartyInfoButtonPressed()
        {
            FF.UIOpener.OpenMenuUI("Arena/PartyInfoPopup", delegate (GameObject go) {
                var pInfoPopup = go.GetComponent<PartyInfoPopup>();
                pInfoPopup.SetPlGaUID(_plGaUID);
                pInfoPopup.SetRank(_rank);
            });
        }
    }
}
