using System.Collections.Generic;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// Grid maths shared by the editor and the battle. A cell index runs row by row
    /// (index = z * mapWidth + x) and cell (x, z) spans [x, x+1] * gridSize on X and Z from the world
    /// origin. Each cell owns four top vertices in TG_MapData.Vertices starting at index * 4, in ring
    /// order bottom-left, top-left, top-right, bottom-right; their y is the height.
    /// </summary>
    public static class TG_GridHelper
    {
        public enum TG_HeightType
        {
            HIGHEST,
            LOWEST,
            AVERAGE
        }

        public const int VERTICES_PER_GRID = 4;
        private const float m_HeightEpsilon = 0.001f;

        /// <summary>
        /// The map the editor shows at the moment (the latest snapshot, or the one undo/redo applied).
        /// </summary>
        public static TG_MapData CurrentMapData { get; set; }

        public static Vector2 IndexToGridPos(int index, int mapWidth)
        {
            return new Vector2(index % mapWidth, index / mapWidth);
        }

        public static int GridPosToIndex(int x, int z, int mapWidth)
        {
            return z * mapWidth + x;
        }

        public static float GetVertexHeight(List<Vector3> vertices, int index)
        {
            return vertices[index].y;
        }

        /// <summary>
        /// The corner a quad is split from: the one whose height differs from the three others, else
        /// the highest (the first on a tie, so a flat quad gives 0).
        /// </summary>
        public static int GetDifferentVertexIndex(float[] height)
        {
            for (int i = 0; i < height.Length; i++)
            {
                int sameCount = 0;
                for (int j = 0; j < height.Length; j++)
                {
                    if (j != i && Mathf.Abs(height[j] - height[i]) < m_HeightEpsilon)
                        sameCount++;
                }

                // The others all share one height and this one does not.
                if (sameCount == 0 && height.Length > 2)
                {
                    bool othersEqual = true;
                    int first = (i + 1) % height.Length;
                    for (int j = 0; j < height.Length; j++)
                    {
                        if (j != i && Mathf.Abs(height[j] - height[first]) >= m_HeightEpsilon)
                            othersEqual = false;
                    }
                    if (othersEqual)
                        return i;
                }
            }

            int highest = 0;
            for (int i = 1; i < height.Length; i++)
            {
                if (height[i] > height[highest] + m_HeightEpsilon)
                    highest = i;
            }
            return highest;
        }

        /// <summary>
        /// A copy of the cell's four top vertices.
        /// </summary>
        public static Vector3[] GetGridVertices(List<Vector3> vertices, int gridIndex)
        {
            Vector3[] result = new Vector3[VERTICES_PER_GRID];
            for (int i = 0; i < VERTICES_PER_GRID; i++)
            {
                result[i] = vertices[gridIndex * VERTICES_PER_GRID + i];
            }
            return result;
        }

        /// <summary>
        /// The centre of the given cells on X and Z, at the height the type picks from their corners.
        /// Indexes outside the map are left out; with none left the result is the origin.
        /// </summary>
        public static Vector3 GetMidPosBetweenGrids(List<TG_GridData> gridDataList, List<Vector3> vertices, int mapWidth, int gridSize, int[] gridIndexes, TG_HeightType heightType)
        {
            float sumX = 0f;
            float sumZ = 0f;
            int gridCount = 0;
            float highest = float.MinValue;
            float lowest = float.MaxValue;
            float heightSum = 0f;

            for (int i = 0; i < gridIndexes.Length; i++)
            {
                int index = gridIndexes[i];
                if (index < 0 || index >= gridDataList.Count || (index + 1) * VERTICES_PER_GRID > vertices.Count)
                    continue;

                Vector2 gridPos = IndexToGridPos(index, mapWidth);
                sumX += (gridPos.x + 0.5f) * gridSize;
                sumZ += (gridPos.y + 0.5f) * gridSize;
                gridCount++;

                for (int v = 0; v < VERTICES_PER_GRID; v++)
                {
                    float height = GetVertexHeight(vertices, index * VERTICES_PER_GRID + v);
                    highest = Mathf.Max(highest, height);
                    lowest = Mathf.Min(lowest, height);
                    heightSum += height;
                }
            }

            if (gridCount == 0)
                return Vector3.zero;

            float y;
            switch (heightType)
            {
                case TG_HeightType.LOWEST: y = lowest; break;
                case TG_HeightType.AVERAGE: y = heightSum / (gridCount * VERTICES_PER_GRID); break;
                default: y = highest; break;
            }

            return new Vector3(sumX / gridCount, y, sumZ / gridCount);
        }

        /// <summary>
        /// Where a placed prop or entity stands: on top of the highest corner of its cells.
        /// </summary>
        public static Vector3 GetPlacedObjectPosition(TG_MapData mapData, int[] gridIndexes)
        {
            return GetMidPosBetweenGrids(mapData.GridDataList, mapData.Vertices, mapData.MapWidthX, mapData.GridSize, gridIndexes, TG_HeightType.HIGHEST);
        }

        /// <summary>
        /// Fills the mesh with the map's ground: one quad per cell top, split from its differing corner,
        /// and a wall down every edge that stands above its neighbour (or above 0 at the map border).
        /// triangleGridIndexes, when given, gets the owning cell of each triangle.
        /// </summary>
        public static void BuildMapMesh(TG_MapData mapData, Mesh mesh, List<int> triangleGridIndexes)
        {
            List<Vector3> vertices = new List<Vector3>();
            List<Vector2> uvs = new List<Vector2>();
            List<int> triangles = new List<int>();
            if (triangleGridIndexes != null)
                triangleGridIndexes.Clear();

            List<Vector3> mapVertices = mapData.Vertices;
            int widthX = mapData.MapWidthX;
            int widthZ = mapData.MapWidthZ;
            int gridCount = Mathf.Min(mapData.GridDataList.Count, mapVertices.Count / VERTICES_PER_GRID);

            for (int grid = 0; grid < gridCount; grid++)
            {
                TG_GridData gridData = mapData.GridDataList[grid];
                Vector3[] top = GetGridVertices(mapVertices, grid);

                // top face
                int start = vertices.Count;
                vertices.AddRange(top);
                uvs.AddRange(GetFaceUVs(gridData.TopUVs));
                float[] heights = new float[] { top[0].y, top[1].y, top[2].y, top[3].y };
                int iHigh = GetDifferentVertexIndex(heights);
                AddTriangle(triangles, triangleGridIndexes, grid, start + iHigh, start + (iHigh + 1) % VERTICES_PER_GRID, start + (iHigh + 3) % VERTICES_PER_GRID);
                AddTriangle(triangles, triangleGridIndexes, grid, start + (iHigh + 3) % VERTICES_PER_GRID, start + (iHigh + 1) % VERTICES_PER_GRID, start + (iHigh + 2) % VERTICES_PER_GRID);

                // walls: own edge corners (a, b) face the neighbour's corners (na, nb)
                Vector2 gridPos = IndexToGridPos(grid, widthX);
                int x = (int)gridPos.x;
                int z = (int)gridPos.y;
                Vector2[] sideUVs = GetFaceUVs(gridData.SideUVs);
                AddWall(vertices, uvs, triangles, triangleGridIndexes, mapVertices, grid, top, 0, 1, GetNeighbour(x - 1, z, widthX, widthZ, gridCount), 3, 2, sideUVs);
                AddWall(vertices, uvs, triangles, triangleGridIndexes, mapVertices, grid, top, 1, 2, GetNeighbour(x, z + 1, widthX, widthZ, gridCount), 0, 3, sideUVs);
                AddWall(vertices, uvs, triangles, triangleGridIndexes, mapVertices, grid, top, 2, 3, GetNeighbour(x + 1, z, widthX, widthZ, gridCount), 1, 0, sideUVs);
                AddWall(vertices, uvs, triangles, triangleGridIndexes, mapVertices, grid, top, 3, 0, GetNeighbour(x, z - 1, widthX, widthZ, gridCount), 2, 1, sideUVs);
            }

            mesh.Clear();
            mesh.vertices = vertices.ToArray();
            mesh.uv = uvs.ToArray();
            mesh.triangles = triangles.ToArray();
            mesh.RecalculateNormals();
            mesh.RecalculateBounds();
        }

        private static int GetNeighbour(int x, int z, int widthX, int widthZ, int gridCount)
        {
            if (x < 0 || z < 0 || x >= widthX || z >= widthZ)
                return -1;
            int index = GridPosToIndex(x, z, widthX);
            return index < gridCount ? index : -1;
        }

        private static void AddWall(List<Vector3> vertices, List<Vector2> uvs, List<int> triangles, List<int> triangleGridIndexes,
            List<Vector3> mapVertices, int grid, Vector3[] top, int a, int b, int neighbour, int na, int nb, Vector2[] sideUVs)
        {
            Vector3 aTop = top[a];
            Vector3 bTop = top[b];
            // The wall reaches down to the neighbour's matching corners, or to the ground at the border.
            float aBottom = neighbour < 0 ? 0f : mapVertices[neighbour * VERTICES_PER_GRID + na].y;
            float bBottom = neighbour < 0 ? 0f : mapVertices[neighbour * VERTICES_PER_GRID + nb].y;
            aBottom = Mathf.Min(aBottom, aTop.y);
            bBottom = Mathf.Min(bBottom, bTop.y);

            bool aHigher = aTop.y - aBottom > m_HeightEpsilon;
            bool bHigher = bTop.y - bBottom > m_HeightEpsilon;
            if (!aHigher && !bHigher)
                return;

            int start = vertices.Count;
            vertices.Add(new Vector3(aTop.x, aBottom, aTop.z)); // bottom-left of the side texture
            vertices.Add(aTop);                                 // top-left
            vertices.Add(bTop);                                 // top-right
            vertices.Add(new Vector3(bTop.x, bBottom, bTop.z)); // bottom-right
            uvs.AddRange(sideUVs);

            // Edges run clockwise around the cell seen from above, so this order faces outward.
            if (aHigher)
                AddTriangle(triangles, triangleGridIndexes, grid, start, start + 2, start + 1);
            if (bHigher)
                AddTriangle(triangles, triangleGridIndexes, grid, start, start + 3, start + 2);
        }

        private static void AddTriangle(List<int> triangles, List<int> triangleGridIndexes, int grid, int v0, int v1, int v2)
        {
            triangles.Add(v0);
            triangles.Add(v1);
            triangles.Add(v2);
            if (triangleGridIndexes != null)
                triangleGridIndexes.Add(grid);
        }

        // Cells that were never painted show the whole texture.
        private static Vector2[] GetFaceUVs(Vector2[] uvs)
        {
            if (uvs != null && uvs.Length == VERTICES_PER_GRID)
                return uvs;
            return new Vector2[] { new Vector2(0f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f), new Vector2(1f, 0f) };
        }
    }
}
