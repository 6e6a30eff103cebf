using CodeStage.AntiCheat.ObscuredTypes;
using GameData;
using GameData.JsonObject;
using UnityEngine;
using Xunit;

// A table file from the data host becomes a DataTable; its rows are secured (ObscuredTypes twins), then
// cached into sub-lists. A sub-list stored under an obscured value is found with the plain value and with the
// obscured one, since lookups by either are made across the game.
public class DataTableTests
{
    [Fact]
    public void SubListsStoredUnderObscuredKeysAreFoundByPlainAndObscuredKeys()
    {
        var file = JsonUtility.FromJson<TableFile<UnitNewPassiveSkillMeta>>(
            "{\"table\":\"UnitNewPassiveSkillMeta\",\"rows\":[{\"rarity\":3,\"skillNo\":1},{\"rarity\":4,\"skillNo\":2},{\"rarity\":3,\"skillNo\":3}]}");
        var table = new DataTable<UnitNewPassiveSkillMeta>(null, file);
        table.SetupDataTableSecurity();
        table.SetupDataTableCache();

        var three = table.GetSubList(3);
        Assert.Equal(new[] { 1, 3 }, three.ConvertAll(r => (int)r.skillNo_s).ToArray());
        Assert.Same(three, table.GetSubList((ObscuredInt)3));
        Assert.Single(table.GetSubList(4));
    }
}
