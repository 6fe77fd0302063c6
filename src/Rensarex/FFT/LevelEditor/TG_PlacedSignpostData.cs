/*
 * Holds a signpost's cells and its direction list as serializable map data, and can copy both so
 * an edit to the copy does not reach the original's own array or list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// A signpost placed in the AI editor: the cells it stands between and its directions, the first
    /// being the default one.
    /// </summary>
    [Serializable]
    public class TG_PlacedSignpostData
    {
        [SerializeField] private int[] m_SignpostGridIndexes = new int[0];
        [SerializeField] private List<TG_DirectionData> m_DirectionDataList = new List<TG_DirectionData>();

        public int[] SignpostGridIndexes { get => m_SignpostGridIndexes; set => m_SignpostGridIndexes = value; }
        public List<TG_DirectionData> DirectionDataList { get => m_DirectionDataList; set => m_DirectionDataList = value; }

        public TG_PlacedSignpostData() { }

        /// <summary>
        /// Keeps the given array itself, not a copy, and starts with no directions.
        /// </summary>
        public TG_PlacedSignpostData(int[] signpostGridIndexes)
        {
            m_SignpostGridIndexes = signpostGridIndexes;
        }

        public TG_PlacedSignpostData Clone()
        {
            // The index array is cloned, so the copy's int cells are independent; each direction
            // goes through its own Clone rather than being shared, keeping the list order and so
            // the default first.
            TG_PlacedSignpostData copy = new TG_PlacedSignpostData((int[])m_SignpostGridIndexes.Clone());
            for (int i = 0; i < m_DirectionDataList.Count; i++)
            {
                copy.m_DirectionDataList.Add(m_DirectionDataList[i].Clone());
            }
            return copy;
        }
    }
}
