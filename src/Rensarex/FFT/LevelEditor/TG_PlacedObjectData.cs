using System;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// A prop or an additional entity placed on the map: its ID (TG_SO_ModelData.ID for props,
    /// TG_SO_AdditionalEntity.AddEntityID for entities), the cells it covers and its turn in quarters.
    /// </summary>
    [Serializable]
    public class TG_PlacedObjectData
    {
        [SerializeField] private string m_ObjectID = string.Empty;
        [SerializeField] private int[] m_GridIndexes = new int[0];
        [SerializeField, Tooltip("quarter turns around Y, 0 to 3")] private int m_Rotation;

        public string ObjectID { get => m_ObjectID; }
        public int[] GridIndexes { get => m_GridIndexes; }

        public TG_PlacedObjectData() { }

        public TG_PlacedObjectData(string objectID, int[] gridIndexes, int rotation)
        {
            m_ObjectID = objectID;
            m_GridIndexes = gridIndexes;
            m_Rotation = rotation;
        }

        public Quaternion GetRotation()
        {
            return Quaternion.Euler(0f, 90f * m_Rotation, 0f);
        }

        public bool IsOnGrid(int gridIndex)
        {
            return Array.IndexOf(m_GridIndexes, gridIndex) >= 0;
        }

        public TG_PlacedObjectData Clone()
        {
            return new TG_PlacedObjectData(m_ObjectID, (int[])m_GridIndexes.Clone(), m_Rotation);
        }
    }
}
