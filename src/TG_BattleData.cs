/// <summary>
/// Serializable record of one battle's setup: biome, tier, map, enemy army, spawn pattern and a
/// random-battle flag.
/// </summary>
[System.Serializable]
public class TG_BattleData
{
    public string battleID;
    public TG_Biome biome;
    public int tier;
    public TG_SO_MapData mapData;
    public TG_SO_EnemyArmyData armyData;
    public TG_SO_EnemySpawnPattern spawnPattern;
    public bool isRandomBattle;
}
