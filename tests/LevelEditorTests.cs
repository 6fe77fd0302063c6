// Jobs 31-34: the level editor run as a user would, by mouse and keys.
using System;
using System.IO;
using System.Linq;
using Rensarex.FFT.LevelEditor;
using UnityEngine;
using Xunit;

public class LevelEditorTests : EngineTest
{
    /// <summary>
    /// Width is used both as each side of the new map and as the row stride when indexing cells.
    /// </summary>
    const int Width = 10;

    /// <summary>The pointer over the middle of a cell of the flat map, as the editor camera sees it.</summary>
    static string Over(int x, int z)
    {
        // The point assumes cells 2 units wide on a flat plane at height 0, so cell (3, 4) is
        // aimed at (7, 0, 9).
        Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x * 2f + 1f, 0f, z * 2f + 1f));
        // Invariant formatting keeps a dot as the decimal separator in the mouse line, whatever
        // the culture.
        return FormattableString.Invariant($"mouse {p.x} {p.y}");
    }

    static float[] Heights(int x, int z)
    {
        // Cells run row by row, so cell (3, 4) is 4 * 10 + 3 = 43.
        int cell = z * Width + x;
        // Each cell owns four consecutive vertices, so cell 43 spans vertices 172 to 175; only
        // their heights are returned.
        return TG_GridHelper.CurrentMapData.Vertices.GetRange(cell * 4, 4).Select(v => v.y).ToArray();
    }

    static void NewMap()
    {
        Program.Boot(TG_SceneNames.LEVELEDITOR);
        Play("type WidthField " + Width, "type HeightField " + Width, "click CreateButton");
    }

    [Fact]
    public void ExtrudeRaisesTheCellAndUndoRedoTakeItBackAndForth()
    {
        Program.Boot(TG_SceneNames.LEVELEDITOR);
        // A non-numeric width must leave the new-map window open.
        Play("type WidthField ten", "type HeightField 10", "click CreateButton");
        Assert.NotNull(Player.Find("NewMapWindow"));

        Play("type WidthField 10", "click CreateButton", "click Brush_EXTRUDE", Over(3, 4), "press", "release");
        // Find throws once the window is gone, so the throw is what proves that Create went
        // through.
        Assert.Throws<ArgumentException>(() => Player.Find("NewMapWindow"));
        Assert.Equal(new[] { 0.2f, 0.2f, 0.2f, 0.2f }, Heights(3, 4));

        // Z undoes the stroke and Y redoes it, and each is checked against the same four corners.
        Play("key Z");
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, Heights(3, 4));
        Play("key Y");
        Assert.Equal(new[] { 0.2f, 0.2f, 0.2f, 0.2f }, Heights(3, 4));

        // Random height draws from the whole range the sliders show, 0 to 0.5.
        Play("toggle RandomIntensityToggle");
        // Ten random-intensity clicks along row 7 must give at least one raised cell, which a
        // range collapsed to zero would not.
        for (int x = 0; x < Width; x++) Play(Over(x, 7), "press", "release");
        Assert.Contains(Enumerable.Range(0, Width), x => Heights(x, 7)[0] > 0f);
    }

    [Fact]
    public void SaveAsAfterUndoWritesTheMapAsShownNotTheUndoneStroke()
    {
        NewMap();
        // Two strokes and then one undo: the save must leave out the second stroke although it was
        // drawn.
        Play("click Brush_EXTRUDE", Over(2, 2), "press", "release", Over(6, 6), "press", "release", "key Z",
            "click SaveAsButton", "type MapNameField Undone", "click ConfirmButton");

        TG_MapData saved = TG_MapSaveLoad.LoadMap("Undone.map");
        // (2 * 10 + 2) * 4 = 88 is the first vertex of cell (2, 2).
        Assert.Equal(0.2f, saved.Vertices[(2 * Width + 2) * 4].y);
        Assert.Equal(0f, saved.Vertices[(6 * Width + 6) * 4].y);
    }

    [Fact]
    public void AIEditorClicksDrawADirectionBetweenSignpostsAndRightClickDeletesOne()
    {
        NewMap();
        // A click followed by Escape places a signpost; the last three clicks go from the first
        // post through (4, 1) to the second, drawing one direction.
        Play("click AIEditorButton",
            Over(1, 1), "press", "release", "key Escape",
            Over(7, 7), "press", "release", "key Escape",
            Over(1, 1), "press", "release", Over(4, 1), "press", "release", Over(7, 7), "press", "release");

        var signposts = TG_GridHelper.CurrentMapData.PlacedSignPostDataList;
        Assert.Equal(2, signposts.Count);
        TG_DirectionData direction = Assert.Single(signposts[0].DirectionDataList);
        Assert.Equal(signposts[1].SignpostGridIndexes, direction.NextSignpostGridIndexes);
        Assert.Equal(new[] { 14, 15, 24, 25 }, Assert.Single(direction.WaypointList).m_GridIndexes);

        // Mouse1 over the second post deletes it, and the first post loses its direction to it.
        Play(Over(7, 7), "key Mouse1");
        signposts = TG_GridHelper.CurrentMapData.PlacedSignPostDataList;
        Assert.Empty(Assert.Single(signposts).DirectionDataList);
    }

    [Fact]
    public void TestPlayLoadsTheEditedMapIntoTheBattleAndQuitBringsItBackToTheEditor()
    {
        NewMap();
        Play("click Brush_EXTRUDE", Over(5, 5), "press", "release", "click TestMapButton", "wait 2");

        Assert.Equal(TG_SceneNames.BATTLESCENE, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // The editor's manager must not carry over into the battle scene.
        Assert.Null(UnityEngine.Object.FindObjectOfType<TG_LevelEditorManager>());
        TG_MapData battleMap = UnityEngine.Object.FindObjectOfType<TG_MapLoader>().LoadedMapData;
        // Vertex 220 opens cell (5, 5); its raised height shows that the battle got the unsaved
        // edit.
        Assert.Equal(0.2f, battleMap.Vertices[(5 * Width + 5) * 4].y);

        Play("click QuitPreviewButton", "wait 1");
        Assert.Equal(TG_SceneNames.LEVELEDITOR, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // After the quit, the edit is read back through the editor's map data.
        Assert.Equal(new[] { 0.2f, 0.2f, 0.2f, 0.2f }, Heights(5, 5));
    }

    [Fact]
    public void TestMapOfAMapWithBasesPlaysABattleOnTheShippedPersistentsUntilTheBaseFalls()
    {
        // A map with bases and lanes, saved before: the shipped forest map.
        string maps = Path.Combine(Application.persistentDataPath, "Map");
        Directory.CreateDirectory(maps);
        // The copy goes into the Map folder, where the load window lists it.
        File.Copy(Path.Combine(Application.streamingAssetsPath, "Maps", "Map_Forest.map"), Path.Combine(maps, "Map_Forest.map"));
        Program.Boot(TG_SceneNames.LEVELEDITOR);
        // The new-map window that opens at boot is cancelled before loading.
        Play("click NewMapWindow/CancelButton", "click LoadButton", "click Maps/Prefab_MapDataButton", "click TestMapButton", "wait 15");

        var manager = UnityEngine.Object.FindObjectOfType<TG_BattleSceneManager>();
        Assert.Equal("BattleState_Battling", manager.CurrentState.name);
        Assert.Equal(5, TG_PlayerBaseManager.Instance.InHand.Count(c => c != null));
        // 50/50 comes from the shipped persistents, not from the 40 of 50 that LoadBattle sets,
        // since this test never calls it.
        Assert.Equal("50/50", Player.Find("PlayerBaseHealth/HealthText").GetComponent<UnityEngine.UI.Text>().text);
        // No cards are played, so the loop waits up to 120 seconds for the base to fall.
        for (int i = 0; i < 120 && manager.CurrentState.name == "BattleState_Battling"; i++) Play("wait 1");
        Assert.Equal("BattleState_Lost", manager.CurrentState.name);
        Assert.DoesNotContain(Debug.TakeNewLines(), line => line.Contains("Exception"));
    }

    [Fact]
    public void LoadWindowOpensBeforeAnySaveAndLoadsASavedMapBack()
    {
        NewMap();
        Play("click LoadButton");
        // The load window must open even before any map has been saved.
        Assert.NotNull(Player.Find("LoadWindow"));
        Play("click LoadWindow/CancelButton");

        Play("click Brush_EXTRUDE", Over(2, 2), "press", "release",
            "click SaveAsButton", "type MapNameField Hill 1.2", "click ConfirmButton", // a dot in the name
            "click NewMapButton", "type WidthField 10", "type HeightField 10", "click CreateButton");
        // A fresh map replaces the saved one, so the load that follows has something to restore.
        Assert.Equal(0f, Heights(2, 2)[0]);

        Play("click LoadButton", "click Maps/Prefab_MapDataButton");
        Assert.Equal(0.2f, Heights(2, 2)[0]);
        // The name comes back whole, so the dot is not taken as a file extension.
        Assert.Equal("Hill 1.2", Player.Find("MapNameText").GetComponent<UnityEngine.UI.Text>().text);
    }
}
