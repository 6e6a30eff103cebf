/*
 * One opponent row. Assigning PlGaUID fills the nickname and level from the social user entity and
 * passes that user's Arena enemy party to SetWorldEntityEvent. The challenge button sends the
 * stored PlGaUID to IArenaOpenArenaLobbyButton handlers.
 */
using Entitas;
using UI.EntryBattleTab.Arena;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Arena
{
    public class ArenaOpponentRow : MonoBehaviour
    {
        AnimationButton _buttonChallenge;
        Text _nicknameText;
        public Text Level;

        public SetWorldEntityEvent SetWorldEntityEvent;

        private string _plGaUID;
        public string partySubID;
        /// <summary>
        /// Its only handler is attached in Awake, so the PlGaUID setter relies on Awake having run;
        /// ArenaOpponentList activates a row before assigning it.
        /// </summary>
        private event System.EventHandler PlGaUIDSetEvent;
        public string PlGaUID
        {
            get
            {
                return _plGaUID;
            }
            set
            {
                _plGaUID = value;
                PlGaUIDSetEvent(this, System.EventArgs.Empty);
            }
        }

        void Awake()
        {
            _nicknameText = gameObject.FindDeepChild("NickNameText").GetComponent<Text>();
            _buttonChallenge = gameObject.FindDeepChild("ButtonChallenge").GetComponent<AnimationButton>();

            _buttonChallenge.OnClick.AddListener(() =>
            {
                OnChallenge();
            });

            PlGaUIDSetEvent += (object sender, System.EventArgs args) =>
            {
                // Relies on the user entity's player info and party sub ID having been set when
                // the opponent list was built.
                var userE = Contexts.World.GetSocialUserEntity(PlGaUID);
                _nicknameText.text = userE.SocialNickname; 
                Level.text = string.Format("LV.{0}", userE.SocialHeroLevel);

                var partySubID = userE.worldSocialPartySubID.Value;
                var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", partySubID);
                var enemyPartyE = Contexts.WorldInstService.GetEnemyParty(enemyPartyID);
                SetWorldEntityEvent.Invoke(enemyPartyE);
            };
        }

        /// <summary>
        /// Passes the bound player id to every IArenaOpenArenaLobbyButton handler.
        /// </summary>
        void OnChallenge()
        {
            FF.GameInst.EventManager.TriggerEvent<IArenaOpenArenaLobbyButton>((x, y) => {
                x.OnPressed(PlGaUID);
            });
        }
    }
}
