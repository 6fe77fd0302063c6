using System;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// What a single grid cell holds besides its heights: walkability and the atlas UVs of its top and
    /// side faces (four corners each, in the vertex ring order bottom-left, top-left, top-right,
    /// bottom-right).
    /// </summary>
    [Serializable]
    public class TG_GridData
    {
        [SerializeField] private bool m_IsWalkable = true;
        [SerializeField] private Vector2[] m_TopUVs = new Vector2[0];
        [SerializeField] private Vector2[] m_SideUVs = new Vector2[0];

        public bool IsWalkable { get => m_IsWalkable; set => m_IsWalkable = value; }
        public Vector2[] TopUVs { get => m_TopUVs; set => m_TopUVs = value; }
        public Vector2[] SideUVs { get => m_SideUVs; set => m_SideUVs = value; }

        public TG_GridData Clone()
        {
            TG_GridData copy = new TG_GridData();
            copy.m_IsWalkable = m_IsWalkable;
            copy.m_TopUVs = (Vector2[])m_TopUVs.Clone();
            copy.m_SideUVs = (Vector2[])m_SideUVs.Clone();
            return copy;
        }
    }
}
