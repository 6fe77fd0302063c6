using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// One map as the editor saves it (JSON through JsonUtility) and the battle loads it. Cells run row by
    /// row (index = z * MapWidthX + x) and each cell owns four top vertices in Vertices, see TG_GridHelper.
    /// </summary>
    [Serializable]
    public class TG_MapData
    {
        [SerializeField] private string m_MapName = string.Empty;
        /// <summary>
        /// Stamped by the editor's undo history; not used by the battle.
        /// </summary>
        public int historyNumb;

        [Header("Grid")]
        [SerializeField, Tooltip("size of a grid cell in world units")] private int m_GridSize;
        [SerializeField] private int m_MapWidthX;
        [SerializeField] private int m_MapWidthZ;
        [SerializeField, Tooltip("theme, an ID of the map texture database")] private string m_TextureID = string.Empty;
        [SerializeField] private List<Vector3> m_Vertices = new List<Vector3>();
        [SerializeField] private List<TG_GridData> m_GridDataList = new List<TG_GridData>();

        [Header("Placed Objects")]
        [SerializeField] private List<TG_PlacedObjectData> m_PlacedPropDataList = new List<TG_PlacedObjectData>();
        [SerializeField] private List<TG_PlacedObjectData> m_PlacedEntityDataList = new List<TG_PlacedObjectData>();

        [Header("AI")]
        [SerializeField] private List<TG_PlacedSignpostData> m_PlacedSignPostDataList = new List<TG_PlacedSignpostData>();

        public string MapName { get => m_MapName; set => m_MapName = value; }
        public int GridSize { get => m_GridSize; set => m_GridSize = value; }
        public int MapWidthX { get => m_MapWidthX; set => m_MapWidthX = value; }
        public int MapWidthZ { get => m_MapWidthZ; set => m_MapWidthZ = value; }
        public string TextureID { get => m_TextureID; set => m_TextureID = value; }
        public List<Vector3> Vertices { get => m_Vertices; set => m_Vertices = value; }
        public List<TG_GridData> GridDataList { get => m_GridDataList; set => m_GridDataList = value; }
        public List<TG_PlacedObjectData> PlacedPropDataList { get => m_PlacedPropDataList; set => m_PlacedPropDataList = value; }
        public List<TG_PlacedObjectData> PlacedEntityDataList { get => m_PlacedEntityDataList; set => m_PlacedEntityDataList = value; }
        public List<TG_PlacedSignpostData> PlacedSignPostDataList { get => m_PlacedSignPostDataList; set => m_PlacedSignPostDataList = value; }
    }
}
