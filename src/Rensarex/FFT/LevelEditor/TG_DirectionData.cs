/*
 * Serializable route data: a direction holds the grid indexes of the signposts it leads to and an
 * ordered list of waypoints, and each waypoint holds its own grid indexes. Clone on either class
 * builds new arrays and lists all the way down, so a copy can be edited without touching the one
 * it came from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// One route out of a signpost: its waypoints in walking order and the signpost it ends at. Empty
    /// next-signpost indexes mean the route leads on to the last target.
    /// </summary>
    [Serializable]
    public class TG_DirectionData
    {
        [Serializable]
        public class TG_WaypointData
        {
            /// <summary>
            /// Starts as an empty array rather than null, so Clone works on a waypoint made with
            /// the parameterless constructor.
            /// </summary>
            public int[] m_GridIndexes = new int[0];

            public TG_WaypointData() { }

            public TG_WaypointData(int[] gridIndexes)
            {
                m_GridIndexes = gridIndexes;
            }

            public TG_WaypointData Clone()
            {
                return new TG_WaypointData((int[])m_GridIndexes.Clone());
            }
        }

        [SerializeField] private int[] m_NextSignpostGridIndexes = new int[0];
        [SerializeField] private List<TG_WaypointData> m_WaypointList = new List<TG_WaypointData>();

        public int[] NextSignpostGridIndexes { get => m_NextSignpostGridIndexes; set => m_NextSignpostGridIndexes = value; }
        public List<TG_WaypointData> WaypointList { get => m_WaypointList; set => m_WaypointList = value; }

        public TG_DirectionData() { }

        public TG_DirectionData(int[] nextSignpostGridIndexes, List<TG_WaypointData> waypointList)
        {
            m_NextSignpostGridIndexes = nextSignpostGridIndexes;
            m_WaypointList = waypointList;
        }

        /// <summary>
        /// Each waypoint is cloned in list order, so both the list and every index array are new
        /// objects; an empty list gives an empty copy.
        /// </summary>
        public TG_DirectionData Clone()
        {
            List<TG_WaypointData> waypoints = new List<TG_WaypointData>();
            for (int i = 0; i < m_WaypointList.Count; i++)
            {
                waypoints.Add(m_WaypointList[i].Clone());
            }
            return new TG_DirectionData((int[])m_NextSignpostGridIndexes.Clone(), waypoints);
        }
    }
}
