/*
 * Shows one ranking reward row. The first Init works out whether the reward is unavailable,
 * claimable or already claimed, and for the last two, which player holds the top rank. The state
 * Init then redraws the rank text, a fixed reward icon and that player's profile, and plays the
 * animator trigger named after the state. _state gates the three button handlers, and claiming
 * calls the world service and then redraws as Completed. The row listens for that player's info
 * updates and redraws on each; CleanUp, called on every redraw, disable and destroy, returns
 * pooled icons and drops the listener.
 */
using FF;
using FF.Res;
using FF.Types.Valu;
using UI.Icons;
using Utilities;

using UnityEngine;
using UnityEngine.UI;

namespace UI.Village.Office
{
	public class RankingRewardPopupRow : MonoBehaviour, IWorldSocialPlayerInfoListener
	{
		public Animator      Animator;
		public LocalizedText RankingText;
		public Text          Nickname;
		public Transform     AccountIconSlot;
		private AccountIcon        _accountIcon;
		public LocalizedText Level;            // 레벨
		
		public Transform    RewardIconSlot;
		private Icon        _icon;

		private bool _initialized = false;
		private ERankingRewardAnimState _state;

		private string _rrstID;
		private string _plGaUID;
		private int    _rowIndex;

		private RectTransform         _rectTransform;   

		public void Init(GameData.JsonObject.RankingRewardScoreType rrst, int rowIndex)
		{
			// Starts as Unable; a finished rank order raises it to Get, and a taken reward
			// overrides both as Completed.
			ERankingRewardAnimState state = ERankingRewardAnimState.Unable;

			_rrstID   = rrst.id;
			_rowIndex = rowIndex;

			if (Contexts.World.IsRankOrderFinished(rrst.rankOrderID))
			{
				state = ERankingRewardAnimState.Get;
			}

			if (Contexts.World.IsRankOrderRewardTaken(_rrstID))
			{
				state = ERankingRewardAnimState.Completed;
			}

			// Only finished orders have a top player; in every other case the id is empty, which
			// also turns off the listener and the profile click.
			if (state == ERankingRewardAnimState.Get || state == ERankingRewardAnimState.Completed)
			{
				WorldEntity entity = Contexts.World.GetRankOrderEntity(rrst.rankOrderID);
				_plGaUID = entity.worldRankTopOrder.Value.plGaUID;
			}
			else
			{
				_plGaUID = string.Empty;
			}

			Init(state);
		}

		public void Init(ERankingRewardAnimState state)
		{
			// Cleanup runs before the listener is added, so repeated calls, including those from
			// info updates, leave at most one listener and one set of icons.
			CleanUp();                       // 기존정보 CleanUp;
			AddEntity();                     // 정보 요청

			var rrst = Contexts.GameData.Get<GameData.JsonObject.RankingRewardScoreType>(_rrstID);
			var rankMain = Contexts.GameData.Get<GameData.JsonObject.RankingMain>(rrst.rankMainID);
			// Region rankings format their title with the level value and the localized rank
			// title. For Rp_Count, the level value is used alone, or, when a rank title is
			// present, the title text is filled with a floor number.
			if (rankMain.Region != GameEnums.Region.Rp_Count)
			{
				RankingText.SetText(rankMain.rankTitle, rrst.subLvValue, Contexts.Meta.TextService.Get(rrst.rankTitle));
			}
			else
			{
				if (string.IsNullOrEmpty(rrst.rankTitle))
				{
					RankingText.SetText(rankMain.rankTitle, rrst.subLvValue);
				}
				else
				{
					var rrstFloor = GetAbyssFloorNumber(rrst.subLvValue);
					var req       = Contexts.Meta.TextService.Get(rrst.rankTitle, rrstFloor);
					RankingText.SetText(rankMain.rankTitle, req);
				}
			}
			
			// 보상 보여주기
			ValuObj valuObj = ValuObj.CreateValuITM("ITEM_VB_DIA_010", 1, false);
			_icon = IconPool.Instance.Get(valuObj, null, false);
			_icon.transform.SetParent(this.RewardIconSlot);
			_icon.transform.localPosition = Vector2.zero;
			_icon.transform.localScale    = Vector2.one;
			_icon.PointerClickEvent.AddListener((ped) =>
			{
				UIOpener.OpenInfoTooltipOrPopup(ped, valuObj);
			});

			// The profile block is filled only when a top player exists; for Unable rows, the
			// nickname and level are not set here.
			if (state == ERankingRewardAnimState.Get || state == ERankingRewardAnimState.Completed)
			{
				var entity = Contexts.World.GetSocialUserEntity(_plGaUID);
				Nickname.text = entity.SocialNickname;      // 계정 닉네임

				string accountIconID = entity.SocialPortrait;                                                 // 계정 이미지

				_accountIcon = (AccountIcon)IconPool.Instance.Get("AccountIcon", null, false);
				_accountIcon.Init(accountIconID);
				_accountIcon.transform.SetParent(AccountIconSlot, false);
				_accountIcon.TouchPanel.SetActive(false);

				Level.SetText(Contexts.Meta.TextService.Get("LEVEL", entity.SocialHeroLevel));   // 계정 레벨
			}
			
			AnimationState(state);
			_initialized = true;
		}

		/// <summary>
		/// Keeps values below 100 as they are and reduces larger ones to their last two digits,
		/// with exact hundreds shown as 100: 250 gives 50, 300 gives 100, and 99 stays 99.
		/// </summary>
		private int GetAbyssFloorNumber(int floor)
		{
			if ( floor >= 100)			// 로그 예외처리까지 생각해서 조금 보수적으로 체크 달라지면 수정해야함
			{
				floor %= 100;
				if (floor == 0) floor += 100;		// 10층 남았다면 110의 5층이 0이되므로 실제 표현값 110으로
			}
						
			return floor;
		}
		public void OnClickAccountIconButton()
		{
			if (string.IsNullOrEmpty(_plGaUID)) return;

			OnClickAccountIconButton(_plGaUID);
		}

		private void AddEntity()
		{
			if (string.IsNullOrEmpty(_plGaUID)) return;

			var entity = GetSocialUserEntity(_plGaUID);
			if (entity != null) entity.AddWorldSocialPlayerInfoListener(this);
		}

		private void OnEnable()
		{
			// Only passes when Init ran while the object was inactive, since OnDisable clears the
			// flag; it then replays the trigger on activation.
			if (_initialized == false) return;

			AnimationState(_state);
		}

		private void AnimationState(ERankingRewardAnimState state)
		{
			_state = state;

			// Every trigger is reset first, so a stale trigger from an earlier state cannot fire
			// after the new one; the trigger names must match the enum names.
			foreach (AnimatorControllerParameter parameter in Animator.parameters)
			{
				Animator.ResetTrigger(parameter.name);
			}

			Animator.SetTrigger(state.ToString());
		}

		// 사용자 정보
		public void OnClickAccountIconButton(string plGaUID)
		{
			WorldEntity userSelfE    = Contexts.World.GetUserSelf();
			WorldEntity socialUserE = Contexts.World.GetSocialUserEntity(plGaUID);
			// Compares account ids to choose between the own-profile popup, with its buttons
			// turned off, and the normal friend popup.
			bool mySelf = userSelfE.worldUserAccountInfo.AccountID == socialUserE.worldSocialPlayerInfo.Value.accountID;

			UIOpener.OpenMenuUI
			(
				"ui_friend"
			  , "FriendUserInfoPopup"
			  , (GameObject go) =>
				{
					UserInfoPopup comp = go.GetComponent<UserInfoPopup>();

					if (mySelf)
					{
						comp.UserInfoPopupAllButtonDeactive(socialUserE.worldSocialPlGaUID.Value);
					}
					else
					{
						comp.Init(socialUserE.worldSocialPlGaUID.Value);
					}
				}
			);
		}
		private void OnDisable()
		{
			// Disabling resets the state, so a pooled row must go through Init again before its
			// buttons react.
			_state       = ERankingRewardAnimState.None;
			_initialized = false;

			CleanUp();
		}

		private void OnDestroy()
		{
			_state       = ERankingRewardAnimState.None;
			_initialized = false;

			CleanUp();
		}
		
		/// <summary>
		/// Each step checks whether there is anything to release, so a second call after OnDisable
		/// does no extra work; clearing the cached RectTransform makes the property look it up
		/// again.
		/// </summary>
		public void CleanUp()
		{
			CleanUpAccountIcon();
			CleanUpRewardIcon();
			CleanUpEntity();

			_rectTransform = null;
		}
		private void CleanUpAccountIcon()
		{
			if (_accountIcon == null) return;

			_accountIcon.transform.SetParent(null, false);

			GameObjectPool<string, Icon>.Return(_accountIcon);
			_accountIcon = null;
		}
		public void CleanUpRewardIcon()
		{
			if (_icon != null)
			{
				GameObjectPool<string, Icon>.Return(_icon);
				_icon = null;
           }
		}

		private void CleanUpEntity()
		{
			if (string.IsNullOrEmpty(_plGaUID)) return;

			var entity = GetSocialUserEntity(_plGaUID);
			if (entity != null && entity.hasWorldSocialPlayerInfoListener) entity.RemoveWorldSocialPlayerInfoListener(this);
		}
		public void OnClickGetRewardButton()
		{
			// Claims only in the Get state; once the server answers, the granted values are shown
			// and the row redraws as Completed.
			if (_state != ERankingRewardAnimState.Get)
				return;

			Contexts.World.CallRankTakeOrderReward(_rrstID, (RankTakeOrderReward res) =>
				{
					UIOpener.OpenCommonValuPopupUI(res.addValuResults);
					Init(ERankingRewardAnimState.Completed);
				});
		}
		
		public void OnClickUnableRewardButton()
		{
			if (_state != ERankingRewardAnimState.Unable)
				return;

			UIOpener.OpenToastMessage("Office_SYS_String_08");
		}
		
		public void OnClickCompletedRewardButton()
		{
			if (_state != ERankingRewardAnimState.Completed)
				return;
			
			UIOpener.OpenToastMessage("World_Exploration_Text_11");
		}

		private WorldEntity GetSocialUserEntity(string plGaUID)
		{
			return Contexts.World.GetSocialUserEntity(plGaUID);
		}

		public void OnWorldSocialPlayerInfo(WorldEntity entity, PlayerInfo value)
		{
			// Redraws with the current state, so the profile refreshes from the updated entity.
			Init(_state);
		}
		public int RowIndex
		{
			get => _rowIndex;
			set => _rowIndex = value;
		}

		/// <summary>
		/// Fetched lazily and cached; CleanUp clears the cache.
		/// </summary>
		public RectTransform RectTransform
		{
			get
			{
				if(_rectTransform == null) _rectTransform = GetComponent<RectTransform>();
				return _rectTransform;
			}
		}	
	}
}
