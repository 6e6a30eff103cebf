
namespace UI
{
	public class EntryBattleListTab : MainTab
	{
		public enum ResultType
		{
			/// <summary>
			/// These are the ways a battle entry can end; GiveUp means the player quit with the
			/// exit button.
			/// </summary>
			Victory,     // 승리
			Eliminated,  // 대원 전멸
			TimeOver,    // 시간 초과
			GiveUp,      // 유저가 종료 버튼으로 종료
		}
	}
}
