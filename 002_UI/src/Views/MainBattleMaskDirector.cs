/*
 * Drives one battle's fade mask and a background cover from battle-manager and world events.
 * SetupBattle first drops any earlier subscriptions, then subscribes this object to the battle's
 * state, pause and fade events; ResetBattle and OnDestroy unsubscribe. Combat start fades the mask
 * in, while victory, defeat and teardown fade it out, and pausing shows the cover. A battle named
 * "TestBattle" is treated as a tutorial: its mask is reset with a different flag, and combat and
 * restart events leave the mask alone.
 */
using FF;

namespace Views {
	public class MainBattleMaskDirector : UnityEngine.MonoBehaviour,
		IBtlMgrAnyStateReadyListener,
		IBtlMgrAnyStateCombatListener,
		IBtlMgrAnyStateVictoryListener,
		IBtlMgrAnyStateDefeatListener,
		IBtlMgrAnyStateRestartListener,
		IBtlMgrAnyStateTeardownListener,
		IBtlMgrAnyPausedListener,
		IBtlMgrAnyUnpausedListener,
		IWorldEventAnyFadeListener {

		public FadeMask Mask;

		/// <summary>
		/// A sprite made from the battle BGCover prefab under this object; only its SpriteRenderer
		/// is switched on and off.
		/// </summary>
		UnityEngine.GameObject _bgCover;
		/// <summary>
		/// Name of the subscribed battle; RemoveListeners uses it to find the context, and world
		/// fade events naming another battle are ignored.
		/// </summary>
		string _battleName;

		/// <summary>
		/// Creates the cover before any battle is set up, so SetBGCover has an object to act on.
		/// </summary>
		void Awake () {
			Meta.PrefabAsset prefab = Contexts.Meta.AssetService.LoadAssetPrefab ("battle", "BGCover");
			_bgCover = prefab.CreateInst (transform, false);
			SetBGCover (false);
		}

		public void SetupBattle (string battleName) {
			// Unsubscribes from the previous battle before _battleName is overwritten, because
			// afterwards the old context could no longer be found.
			ResetBattle ();

			_battleName = battleName;
			bool isTuto = _battleName == "TestBattle";

			Mask.ResetFadeMask (isTuto);

			var btlMgrCtxt = Contexts.BattleManager (_battleName);
			btlMgrCtxt.btlMgrListenerUIEntity.AddBtlMgrAnyStateReadyListener (this);
			btlMgrCtxt.btlMgrListenerUIEntity.AddBtlMgrAnyStateCombatListener (this);
			btlMgrCtxt.btlMgrListenerUIEntity.AddBtlMgrAnyStateVictoryListener (this);
			btlMgrCtxt.btlMgrListenerUIEntity.AddBtlMgrAnyStateDefeatListener (this);
			btlMgrCtxt.btlMgrListenerUIEntity.AddBtlMgrAnyStateRestartListener (this);
			btlMgrCtxt.btlMgrListenerUIEntity.AddBtlMgrAnyStateTeardownListener (this);
			btlMgrCtxt.btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener (this);
			btlMgrCtxt.btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener (this);
			Contexts.World.worldListenerUIEntity.AddWorldEventAnyFadeListener (this);
		}

		public void ResetBattle () {
			RemoveListeners ();
			SetBGCover (false);
		}

		void RemoveListeners () {
			// Each removal is guarded by its has-check, so calling this twice, or before any
			// setup, removes nothing extra.
			if (!string.IsNullOrEmpty (_battleName)) {
				var btlMgrCtxt = Contexts.BattleManager (_battleName);
				if (btlMgrCtxt != null && btlMgrCtxt.isBtlMgrListenerUI) {
					if (btlMgrCtxt.btlMgrListenerUIEntity.hasBtlMgrAnyStateReadyListener) {
						btlMgrCtxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateReadyListener (this, true);
					}
					if (btlMgrCtxt.btlMgrListenerUIEntity.hasBtlMgrAnyStateCombatListener) {
						btlMgrCtxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateCombatListener (this, true);
					}
					if (btlMgrCtxt.btlMgrListenerUIEntity.hasBtlMgrAnyStateVictoryListener) {
						btlMgrCtxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateVictoryListener (this, true);
					}
					if (btlMgrCtxt.btlMgrListenerUIEntity.hasBtlMgrAnyStateDefeatListener) {
						btlMgrCtxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateDefeatListener (this, true);
					}
					if (btlMgrCtxt.btlMgrListenerUIEntity.hasBtlMgrAnyStateRestartListener) {
						btlMgrCtxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateRestartListener (this, true);
					}
					if (btlMgrCtxt.btlMgrListenerUIEntity.hasBtlMgrAnyStateTeardownListener) {
						btlMgrCtxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateTeardownListener (this, true);
					}
					if (btlMgrCtxt.btlMgrListenerUIEntity.hasBtlMgrAnyPausedListener) {
						btlMgrCtxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyPausedListener (this, true);
					}
					if (btlMgrCtxt.btlMgrListenerUIEntity.hasBtlMgrAnyUnpausedListener) {
						btlMgrCtxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyUnpausedListener (this, true);
					}
				}
			}

			// The world fade listener is removed even when no battle name is set, since it lives
			// on the world context.
			if (Contexts.World.isWorldListenerUI && Contexts.World.worldListenerUIEntity.hasWorldEventAnyFadeListener) {
				Contexts.World.worldListenerUIEntity.RemoveWorldEventAnyFadeListener (this, true);
			}
		}

		void OnDestroy () {
			RemoveListeners ();
		}

		void SetBGCover (bool on) {
			var sr = _bgCover.GetComponent<UnityEngine.SpriteRenderer> ();
			sr.enabled = on;
		}

		public void OnBtlMgrAnyStateReady (BattleManagerEntity entity) {
			UIOpener.CloseLoadingUI("SmoothRestart");
		}

		public void OnBtlMgrAnyStateCombat (BattleManagerEntity entity) {
			if (_battleName == "TestBattle") {
				return;
			}

			Mask.FadeIn ();
		}

		public void OnBtlMgrAnyStateVictory (BattleManagerEntity entity) {
			Mask.FadeOut (false);
		}

		public void OnBtlMgrAnyStateDefeat (BattleManagerEntity entity) {
			Mask.FadeOut (false);
		}

		public void OnBtlMgrAnyStateRestart (BattleManagerEntity entity) {
			if (_battleName == "TestBattle") {
				return;
			}

			Mask.FadeOut (true);
		}

		public void OnBtlMgrAnyStateTeardown (BattleManagerEntity entity) {
			Mask.FadeOut (false);
		}

		public void OnWorldEventAnyFade (WorldEntity entity, bool fadeOut, string battleName) {
			// World fades carry a battle name; only events for this director's battle move the
			// mask.
			if (battleName != _battleName) {
				return;
			}
			if (fadeOut) {
				Mask.FadeOut (true);
			} else {
				Mask.FadeIn ();
			}
		}

		/// <summary>
		/// The cover is shown for as long as the battle stays paused and hidden again on unpause.
		/// </summary>
		public void OnBtlMgrAnyPaused (BattleManagerEntity entity) {
			SetBGCover (true);
		}

		public void OnBtlMgrAnyUnpaused (BattleManagerEntity entity) {
			SetBGCover (false);
		}
	}
}
