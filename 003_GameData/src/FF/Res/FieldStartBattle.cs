/*
 * Carries a room id, the BattleSpawn wave layout and an int seed.
 */
using FF.Types;

namespace FF.Res
{
	[System.Serializable]
	public class FieldStartBattle: FuncResBase
	{
        public string roomID;
        public BattleSpawn btlSpawn;
        public int seed;
    }
}
