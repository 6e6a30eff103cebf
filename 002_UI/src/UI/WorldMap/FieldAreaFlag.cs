/*
 * Controls the flag marker for one field area on the world map. Awake looks up the area's game
 * data, fills its number and name texts, sets the state from the player's current main-dungeon
 * zone and loads a region-specific flag prefab; an area with no data deactivates itself. The state
 * compares this area with the current zone's area number and drives one of three animator
 * triggers, reapplied whenever the object is enabled. InitializeFriend and ZoomTexts fill and show
 * the FieldAreaFriend slots beside the flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FF;
using GameData.JsonObject;
using Text = UnityEngine.UI.Text;

namespace UI.WorldMap {
    [DisallowMultipleComponent]
    public class FieldAreaFlag : MonoBehaviour {
        /// <summary>
        /// As UpdateState assigns them, Peaceful is an area ahead of the player, Cleared an area
        /// behind and Attacking the current area.
        /// </summary>
        enum State {
            Peaceful,
            Cleared,
            Attacking
        }
        State _state = State.Peaceful;

        public GameObject NormalText;
        public GameObject ZoomText;
        public GameObject ProceedingIconPanel;
        public Text FieldZoneNumber;
        public Text FieldZoneName;
        public Text FieldZoneSubTitle;

        public Text ZoomFieldZoneNumber;

        public Animator Animator;

        /// <summary>
        /// Key into FieldArea game data, compared with FieldZoneV2.AreaNo to pick the state.
        /// </summary>
        public int AreaIndex;

        public List<FieldAreaFriend> FriendList;

        bool _textZoomed;

        public GameObject FlagSlot;
	    string _flagID;
	    GameObject _flag;

        void Awake() {
			FieldArea fieldArea = Contexts.GameData.Get<FieldArea>(AreaIndex);
            if (fieldArea == null) {
				gameObject.SetActive(false);
	            return;
            }

			FieldZoneName.text = fieldArea.NameText;
            FieldZoneNumber.text = Contexts.Meta.TextService.Get("FIELD_ZONE_NO", AreaIndex);
            
            FieldZoneSubTitle.text = fieldArea.SubNameText;
            
            ZoomFieldZoneNumber.text = Contexts.Meta.TextService.Get("FIELD_ZONE_NO", AreaIndex);

            Resetting();

		    var fa = Contexts.GameData.Get<FieldArea>(AreaIndex);
		    string flagID = $"PMF_{fa.Region}";
		    // _flagID starts null, so the first Awake always loads a flag.
		    if (this._flagID != flagID) {
			    this._flagID = flagID;
			    Destroy(this._flag);
			    var pa = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"MainScreen/MainLobby/ProgressMapFlags/{this._flagID}");
			    this._flag = pa.CreateInst(FlagSlot.transform, false);
		    }
		}

        public void InitializeFriend(List<string> plGaUIDs, bool zoom) {
			// Maps each entity back to the UID it came from, so slots can be initialised by UID
			// after the entities are sorted.
			var socialUserEByPlGaUIDToUpdate = new Dictionary<WorldEntity,string>();
			var socialUserEListToUpdate = new List<WorldEntity>();
			foreach (string plGaUID in plGaUIDs) {
				WorldEntity socialUserE = Contexts.World.GetSocialUserEntity(plGaUID);
				socialUserEListToUpdate.Add(socialUserE);
				socialUserEByPlGaUIDToUpdate.Add(socialUserE, plGaUID);
			}

			// All slots are hidden first; only the slots handed a UID below are initialised, and
			// the rest stay hidden.
			FriendList.ForEach(friend=>friend.gameObject.SetActive(false));

            if (0 < socialUserEListToUpdate.Count) {
				// Sort order is higher wave first, then higher hero level, then nickname in
				// ordinal order. For example, friends at waves 5 and 3 put the wave-5 friend
				// first, and equal waves and levels fall back to the name.
				socialUserEListToUpdate.Sort((socialUserE1, socialUserE2)=> {
					int result = socialUserE1.SocialFieldZone.Wave.CompareTo(socialUserE2.SocialFieldZone.Wave);
					if (0 != result) return -result;

					result = socialUserE1.SocialHeroLevel.CompareTo(socialUserE2.SocialHeroLevel);
					if (0 != result) return -result;

					result = string.Compare(socialUserE1.SocialNickname, socialUserE2.SocialNickname, System.StringComparison.Ordinal);
					if (0 != result) return result;

					return 0;
				});

				int socialUserEListIndex = 0;
                
                // Users beyond FriendList.Count are dropped; with 5 users and 3 slots, only the
                // top three appear.
                foreach (var friend in FriendList) {
                    if (socialUserEListIndex < socialUserEListToUpdate.Count) {
                        string plGaUID = socialUserEByPlGaUIDToUpdate[socialUserEListToUpdate[socialUserEListIndex++]];
                        friend.Initialize(plGaUID, zoom);
                    }
                }
            }
        }

        void OnEnable() {
            Resetting();
        }

        public void Resetting() {
            UpdateProceedingPanel();
            UpdateState();
            UpdateAnimator();
        }

        void UpdateProceedingPanel() {
            FieldZoneV2 zone = Contexts.GameData.Get<FieldZoneV2>(Contexts.World.worldMainDungeonZone.Zone);
            ProceedingIconPanel.SetActive(AreaIndex == zone.AreaNo);
        }

        void UpdateState() {
            FieldZoneV2 zone = Contexts.GameData.Get<FieldZoneV2>(Contexts.World.worldMainDungeonZone.Zone);
            // Example: with the current zone in area 4, flags 1 to 3 are Cleared, flag 4 is
            // Attacking and flag 5 onward is Peaceful.
            if (AreaIndex < zone.AreaNo) {
                SetState(State.Cleared);
            }
            else if (AreaIndex == zone.AreaNo) {
                SetState(State.Attacking);
            }
            else {
                SetState(State.Peaceful);
            }
        }

        void SetState(State state) {
            // The animator is re-triggered here only on a change; Resetting calls UpdateAnimator
            // itself, so enabling the object still replays the trigger.
            if (_state == state) return;

            _state = state;
            UpdateAnimator();
        }    

        void UpdateAnimator() {
            // Resets every parameter as a trigger, so a trigger left pending from an earlier state
            // cannot fire alongside the new one.
            foreach (var param in Animator.parameters) {
                Animator.ResetTrigger(param.name);
            }

            switch (_state) {
                case State.Peaceful:
                    Animator.SetTrigger("MakePeace");
                    break;
                case State.Cleared:
                    Animator.SetTrigger("Clear");
                    break;
                case State.Attacking:
                    Animator.SetTrigger("Attack");
                    break;
            }
        }

        public void ZoomTexts(bool zoom) {
            // _textZoomed starts false, so a first ZoomTexts(false) changes nothing and leaves the
            // texts as set in the scene.
            if (this._textZoomed == zoom) return;

            this._textZoomed = zoom;
            NormalText.SetActive(!zoom);
            ZoomText.SetActive(zoom);
            foreach (var friend in FriendList) {
                friend.ShowSelf(zoom);
            }
        }
    }
}
