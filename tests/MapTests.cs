// Job 19: the shipped battle maps in the level editor's format, and the battle's grid built from them.
using File = System.IO.File;
using System.Linq;
using Pathfinding;
using Rensarex.FFT.LevelEditor;
using UnityEngine;
using Xunit;

public class MapTests : EngineTest
{
    [Fact]
    public void ShippedMapSavedByTheEditorLoadsBackEqual()
    {
        // This shipped text is the reference that both the editor's save and the reloaded data
        // must match character for character.
        string shipped = File.ReadAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "Maps", "Map_Hills.map"));
        TG_MapData map = Scenes.Asset<TG_SO_MapData>("Map_Hills").LoadMapData();

        // SaveMap writes under persistentDataPath/Map, as the next read shows, so the shipped
        // streaming-assets file is left as it was.
        TG_MapSaveLoad.SaveMap(map, "Map_Hills");
        Assert.Equal(shipped, File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "Map", "Map_Hills.map")));
        TG_MapData back = TG_MapSaveLoad.LoadMap("Map_Hills.map");
        // Equality with the file means the .map format is JsonUtility's pretty-printed JSON of
        // TG_MapData.
        Assert.Equal(shipped, JsonUtility.ToJson(back, true));
        Assert.Equal(3, back.PlacedSignPostDataList.Count);
    }

    [Fact]
    public void LoadedMapGridBlocksItsPropCells()
    {
        Scenes.RegisterAll();
        new GameObject("AstarPath").AddComponent<AstarPath>();
        var loader = new GameObject("Map").AddComponent<TG_MapLoader>();
        // Sets the loader's m_DefaultMapData field by name, so Init loads Map_Forest.
        Scenes.Set(loader, "m_DefaultMapData", Scenes.Asset<TG_SO_MapData>("Map_Forest"));
        var pathfinding = new GameObject("Pathfinding").AddComponent<TG_PathfindingManager>();
        // With a modifier of 1, the node count must equal width times depth, one node per map
        // cell.
        pathfinding.nodeSizeModifier = 1;

        // The loader has to be initialised first, because SetupPathfinder builds the grid from the
        // loader's map.
        loader.Init();
        pathfinding.SetupPathfinder(loader);

        TG_MapData map = loader.LoadedMapData;
        GridGraph grid = AstarPath.active.data.gridGraph;
        Assert.Equal(map.MapWidthX * map.MapWidthZ, grid.nodes.Length);
        // Needs at least one blocked cell; otherwise the comparison below would pass even if
        // walkability were never copied.
        Assert.Contains(map.GridDataList, cell => !cell.IsWalkable);
        // The two sequences are compared in order, so cell i of GridDataList must match node i.
        Assert.Equal(map.GridDataList.Select(cell => cell.IsWalkable), grid.nodes.Select(node => node.Walkable));
    }
}
