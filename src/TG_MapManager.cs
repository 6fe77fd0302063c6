/*
 * Drives map startup in a fixed order over several frames: the loader loads map data, pathfinding
 * is built from the loader, signposts are placed from the loaded data, and the isometric camera is
 * then clamped to the map's extent, inset by a configurable number of grid cells. GetMidPos gives
 * other code the map centre from the same loaded data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rensarex.FFT.LevelEditor;
using Rensarex.FFT.IsometricCamera;

public class TG_MapManager : MonoBehaviour
{

    [SerializeField]
    private TG_MapLoader m_MapLoader;
    [SerializeField]
    private TG_PathfindingManager m_PathfindingManager;
    [SerializeField]
    private TG_SignpostManager m_SignpostManager;
    [SerializeField]
    private TG_IsometricCamera m_IsometricCamera;

    /// <summary>
    /// Inset measured in grid cells, not world units; it is multiplied by GridSize.
    /// </summary>
    [SerializeField]
    private float m_CameraPosLimiterOffset = 1f;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DoLoadMap());
    }

    /// <summary>
    /// Each later step reads data produced by the earlier ones, so the steps must not be reordered;
    /// the one-frame yields and the 0.15 second wait spread the work out before camera limits are
    /// set.
    /// </summary>
    IEnumerator DoLoadMap()
    {
        m_MapLoader.Init();
        yield return null;

        m_PathfindingManager.SetupPathfinder(m_MapLoader);
        yield return null;

        m_SignpostManager.InitSignpost(m_MapLoader.LoadedMapData);
        yield return new WaitForSeconds(0.15f);

        float posXStart = 0;
        float posZStart = 0;
        float posXLimit = 0;
        float posZLimit = 0;

        GetMapTopRightPos(out posXStart, out posZStart, out posXLimit, out posZLimit);

        m_IsometricCamera.SetCameraPosLimiter(posXStart, posZStart, posXLimit, posZLimit);
    }

    /// <summary>
    /// Example with offset 1, GridSize 2 and MapWidthX 10: posXStart is 2 and posXLimit is 20 minus
    /// 2, so 18.
    /// </summary>
    void GetMapTopRightPos(out float posXStart, out float posZStart, out float posXLimit, out float posZLimit)
    {
        TG_MapData SavedMapData = m_MapLoader.LoadedMapData;

        posXStart = m_CameraPosLimiterOffset * SavedMapData.GridSize;
        posZStart = m_CameraPosLimiterOffset * SavedMapData.GridSize;
        posXLimit = (SavedMapData.MapWidthX * SavedMapData.GridSize) - (m_CameraPosLimiterOffset * SavedMapData.GridSize);
        posZLimit = (SavedMapData.MapWidthZ * SavedMapData.GridSize) - (m_CameraPosLimiterOffset * SavedMapData.GridSize);
    }

    // Get the middle position of the map
    public Vector3 GetMidPos()
    {
        TG_MapData SavedMapData = m_MapLoader.LoadedMapData;

        float posX = SavedMapData.MapWidthX * SavedMapData.GridSize * 0.5f;
        float posZ = SavedMapData.MapWidthZ * SavedMapData.GridSize * 0.5f;

        // Height is set to GridSize; with widths 10 by 6 and GridSize 2 this returns (10, 2, 6).
        return new Vector3(posX, SavedMapData.GridSize, posZ);
    }
}
