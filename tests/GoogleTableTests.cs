/*
 * Checks the generated battle table and its rows. A row is looked up by string id, by enum and
 * through GetGenRow, and each lookup must yield the same data. Its cells are read by column index
 * and by column name. A row built from strings that won't convert must log failures and leave
 * default values.
 */
using Google2u;
using UnityEngine;
using Xunit;

public class GoogleTableTests : EngineTest
{
    [Fact]
    public void RowIsFoundByIdAndByEnumAndItsCellsRead()
    {
        G2U_BattleDatabase table = G2U_BattleDatabase.Instance;
        G2U_BattleDatabaseRow byId = table.GetRow("battleID_snow_T1_001");

        // Assert.Same checks identity, so the string and enum lookups must hand back the one
        // stored row instance.
        Assert.Same(byId, table.GetRow(G2U_BattleDatabase.rowIds.battleID_snow_T1_001));
        Assert.Equal("map_snow_small_002", byId[2]);
        Assert.Equal("ArmyID_snow_T1_002", byId.GetStringData("armyID"));
        Assert.True(byId._isRandomBattle);
        Assert.Equal(byId.GetStringData("armyID"), table.GetGenRow("battleID_snow_T1_001").GetStringData("armyID"));
    }

    [Fact]
    public void BadCellLogsAndLeavesZero()
    {
        var row = new G2U_BattleDatabaseRow("id", "snow", "two", "map", "army", "pattern", "yes");

        Assert.Equal(0, row._tier);
        Assert.False(row._isRandomBattle);
        // The constructor is given two cells, "two" and "yes", that can't be parsed. Exactly two
        // failure lines are expected among the log lines captured since the last take.
        Assert.Equal(2, Debug.TakeNewLines().FindAll(l => l.Contains("Failed To Convert")).Count);
    }
}
