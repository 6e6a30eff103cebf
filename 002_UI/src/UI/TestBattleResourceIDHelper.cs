/*
 * Fixed resource lists for a test battle: no units, and the backgrounds of zone 1, wave 1 from the
 * game data.
 */
using FF.Res;
using GameData.JsonObject;
using System.Collections.Generic;

namespace UI
{
	public class TestBattleResourceIDHelper : RoomTypeBattleResourceIDHelper
	{
		public TestBattleResourceIDHelper() : base(null, null, GameEnums.PartyType.Arena)
		{

		}

		public override IEnumerable<string> GetUnitIDs()
		{
			return new List<string> { };
		}

		public override IEnumerable<string> GetBGIDs()
		{
			return Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave(1,1).arrBackgrounds;
		}
	}
}
