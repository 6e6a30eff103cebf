/*
 * Shows the arena lobby before a battle: the player's arena party on one board, the chosen
 * opponent's party on another, and a row of win-reward icons. Init has to run with the opponent's
 * UID before entering, because the enter path sends that stored UID in an event, together with the
 * current game-operation hash and open ID. From Start until OnDestroy the lobby listens for server
 * responses, and it closes itself when the start-battle response arrives. On destroy it also
 * returns every reward icon it took from the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Res;
using GameData.JsonObject;
using Sound;
using UI.CollectBook;
using UI.IconGrids;
using UI.Icons;
using UI.ManageParty;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

namespace UI
{
	public class ArenaLobby2 : T1MenuUI, IWorldProxyAnyServerRespListener
	{
		private const GameEnums.PartyType PartyTypeForUI = GameEnums.PartyType.Arena;

		public PartyMemberBoard PartyMemberBoard;
		public EnemyPartyMemberBoard EnemyPartyMemberBoard;

		public ValuIconGrid RewardIconGrid;
		public Transform Content;
		public GameObject OpenArenaBuffInfoPopupButton;

		/// <summary>
		/// Set by Init and sent with the battle-start event; it stays null until Init runs.
		/// </summary>
		private string OpponentPlGaUID;
		/// <summary>
		/// Holds the icons taken from IconPool in SetReward; OnDestroy returns each one to the pool
		/// and empties the list.
		/// </summary>
		private List<Icon> _icons = new List<Icon>();

		private WorldEntity GetPartyE()
		{
            return Contexts.WorldInstService.GetUserParty(PartyTypeForUI.ToString());
		}

		protected override void Start()
		{
			base.Start();
			Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);

            SetReward();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			if (Contexts.World.worldListenerUIEntity.hasWorldProxyAnyServerRespListener)
				Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this, true);
			if (RewardIconGrid)
			{
				RewardIconGrid.CleanUp();
			}

			foreach (var i in _icons)
				GameObjectPool<string, Icon>.Return(i);
			_icons.Clear();
		}

		public override void OnAndroidBackButton()
		{
			Close();
		}

		public void Init(string PlGaUID)
		{
			OpponentPlGaUID = PlGaUID;
			var socialUserEntity = Contexts.World.GetSocialUserEntity(PlGaUID);
            var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", socialUserEntity.worldSocialPartySubID.Value);

            // If the arena party is still in its initial state, the default party is copied into
            // it so the board below has members to show.
            Contexts.World.CopyPartyFromDefaultIfStateInit(PartyTypeForUI);

			PartyMemberBoard.Init(PartyTypeForUI);
			/*
			 * 물론 아래 IF문 보시면 알겠지만 Abyss에만 해당하는 코드.
			 */

			if (PlGaUID.Contains("abyss#"))
			{
				var waveReplace = socialUserEntity.worldSocialArenaLoopRecord?.Value.dfPartyInfo.waveSpawns?.FirstOrDefault();
				EnemyPartyMemberBoard.Init(enemyPartyID, waveReplace); //상대 파티도 업뎃해줘야쥬
			}
			else
			{
				EnemyPartyMemberBoard.Init(enemyPartyID); //상대 파티도 업뎃해줘야쥬
			}

			UpdateOpenClashDebuffInfoPopupButtonPanel();
            UpdateRewardIconGrid();
		}

        private void UpdateRewardIconGrid()
        {
        }

        public void OnClickEditPartyButton()
		{
			FF.UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", delegate(GameObject go)
			{
				ManageParty.ManageParty component = go.GetComponent<ManageParty.ManageParty>();
				component.Open(PartyTypeForUI.ToString());
				component.ShowButton(ManageParty.ManageParty.ButtonFlag.REVERT | ManageParty.ManageParty.ButtonFlag.ENTER);
				// When ManageParty asks to enter, the enter check runs and its outcome is
				// captured, so IsBattleEnterable later reports whether the start event was raised.
				component.EnterBattleEvent += delegate(object sender, EventArgs args)
				{
					bool result;
					OnClickEnterButton(out result);
					component.IsBattleEnterable = () => {
						return result;
					};
				};
			});
		}

		public void OnClickEnterButton()
		{
			bool result;
			OnClickEnterButton(out result);
		}

		public void OnClickEnterButton(out bool result)
		{
            // An empty arena party shows a toast and reports false without raising any event.
            if (Contexts.WorldInstService.IsUserPartyEmpty(PartyTypeForUI.ToString()))
            {
                FF.UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("BATTLE_LOBBY_EMPTY_PARTY"));
                result = false;
                return;
            }

			FF.GameInst.GOPC.UnloadUnusedAssets();
			var goHash = Contexts.Start.GameOperaHashForNow;
			var startTsForClientCached = Contexts.Start.startGameTime.Value;
			// The open instance is looked up from the current game-operation hash and the cached
			// start time, and its openID is sent with the start request.
			var contOpenInst = Contexts.Start.GetCOArenaLoopInst(goHash, startTsForClientCached);

			FF.GameInst.EventManager.TriggerEvent<IArenaLobbyButton>(
				delegate (IArenaLobbyButton x, BaseEventData y)
				{
					x.OnBattleStartPressed(goHash, contOpenInst.openID, OpponentPlGaUID);
				});

			// True only means the start event was raised; the lobby closes later, when the
			// start-battle response comes back.
			result = true;
		}

		public void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FF.FuncResBase Resp)
		{
			if (ApiCmd == "arena/startBattle")
			{
				Close();
			}
		}

		public void OnClickOpenArenaBuffInfoPopupButton()
		{
		}

		public void UpdateOpenClashDebuffInfoPopupButtonPanel()
		{
			OpenArenaBuffInfoPopupButton.SetActive(false);
		}


		private void SetReward()
		{
		   // The constant is split on commas into entries, and each entry is split on '/'. The
		   // second field is the currency or item ID, the third is the amount parsed as a long,
		   // and the first is not used. For example, an entry a/b/250 gives an icon for ID b with
		   // amount 250. A non-numeric amount makes long.Parse throw, and an entry with fewer than
		   // three fields throws on indexing.
		   var icons = ((string)Contexts.Meta.GD.Get<Constant>("ARENA_REWARD_WIN").value_s).ToString().Split(',');

		   foreach (var icon in icons)
		   {
		       var iconSplit = icon.Split('/');
		       var valuObj = FF.Types.Valu.ValuObj.CreateValuCrnOrItem(iconSplit[1], long.Parse(iconSplit[2]));

		       Icon obj = IconPool.Instance.Get(valuObj, Content);
		       obj.gameObject.SetActive(true);
		       obj.TouchPanel.SetActive(true);
		       // Each icon opens a tooltip or popup for its own value object when it is clicked.
		       obj.PointerClickEvent.AddListener(delegate(UnityEngine.EventSystems.PointerEventData eventData)
		       {
		           FF.UIOpener.OpenInfoTooltipOrPopup(eventData, valuObj);
		       });

		       _icons.Add(obj);
		   }

		}
    }
}
