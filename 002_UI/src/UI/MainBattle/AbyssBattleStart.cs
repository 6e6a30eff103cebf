/*
 * Plays the abyss battle intro animation and fills in its title and floor text when the abyss
 * battle manager reports that any state is ready. It registers as that listener in Awake. On
 * destroy it removes itself only if the manager, the listener entity and the listener component
 * still exist.
 */
using FF;
using UnityEngine;


namespace UI.MainBattle
{
	public class AbyssBattleStart : MonoBehaviour, IBtlMgrAnyStateReadyListener
	{
		public Animator animator;
		public LocalizedText text;
		public LocalizedText floorText;

		void Awake()
		{
			var btlMgr = Contexts.BattleManager("AbyssBattle");
			btlMgr.btlMgrListenerUIEntity.AddBtlMgrAnyStateReadyListener(this);
		}

		void OnDestroy()
		{
			var btlMgr = Contexts.BattleManager("AbyssBattle");
			if (btlMgr != null && btlMgr.isBtlMgrListenerUI && btlMgr.btlMgrListenerUIEntity.hasBtlMgrAnyStateReadyListener)
			{
				btlMgr.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateReadyListener(this, true);
			}
		}

		private void Show(int floor)
		{
			animator.SetTrigger("start");
			text.SetText("ABYSS_TITLE");
			floorText.SetText("ABYSS_FLOOR", floor);
		}

		public void OnBtlMgrAnyStateReady(BattleManagerEntity entity)
		{
			var btlMgr = Contexts.BattleManager("AbyssBattle");
			Show((int)btlMgr.btlMgrRoomInfo.RoomLevel);
		}
	}
}
