/*
 * Edits a grid map in the level editor. A deep copy of the given map becomes the working map, and
 * the ground mesh and collider on this object are rebuilt from it after each change. Each frame
 * the cell under the mouse is found and the current brush is applied there. Height brushes and
 * placing or deleting objects report the edit through SaveChanges at once, while a paint drag is
 * reported only once both mouse buttons are up. Spawned scene objects sit in lists paired index
 * for index with the map's placed-object lists, and deletion and repositioning rely on that
 * pairing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Sirenix.OdinInspector;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// The grid editor: keeps a working copy of the map, builds its ground mesh on this object and
    /// applies the selected brush to the cell under the mouse. Every finished edit is reported to
    /// the level editor manager, which snapshots it for undo and redo. The grid sits at the world
    /// origin, as the battle's pathfinding expects.
    /// </summary>
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer), typeof(MeshCollider))]
    public class TG_GridManager : MonoBehaviour
    {
        /// <summary>
        /// m_GridSize is read only when a new map is generated; a loaded map keeps the cell size
        /// stored with it, which CopyGridData carries over.
        /// </summary>
        [Header("Grid")]
        [SerializeField, Tooltip("size of a grid cell in world units")] private int m_GridSize = 2;
        /// <summary>
        /// Upper bound for both sides of a regenerated map; RegenerateGrid clamps each side into 1
        /// to this value.
        /// </summary>
        [SerializeField] private int m_MaxMapWidth = 100;
        /// <summary>
        /// Ceiling for corner heights: slope and extrude steps are clamped into 0 to this value
        /// before rounding.
        /// </summary>
        [SerializeField] private float m_MaxHeight = 10f;
        /// <summary>
        /// Layers the mouse ray is cast against; unless the grid's own collider is on one of them,
        /// no cell is found.
        /// </summary>
        [SerializeField] private LayerMask m_GridLayerMask = ~0;
        [SerializeField] private TG_SO_MapTextureDatabase m_MapTextureDatabase;

        [Header("Brush")]
        [SerializeField, ReadOnly] private TG_BrushMode m_BrushMode;
        /// <summary>
        /// Kept in 0 to 3 by the R key; odd values swap a model's X and Z size in GetFootprint.
        /// </summary>
        [SerializeField, ReadOnly, Tooltip("quarter turns for paint and placement, R to turn")] private int m_Rotation;
        [SerializeField] private TG_GridMarker m_GridMarker;

        [Header("UI")]
        [SerializeField] private TG_BrushButtonsUI m_BrushButtonsUI;
        [SerializeField] private TG_BrushIntensityUI m_BrushIntensityUI;
        [SerializeField] private TG_GridPaintTextureSelector m_TopTextureSelector;
        [SerializeField] private TG_GridPaintTextureSelector m_SideTextureSelector;
        [SerializeField] private TG_ModelViewerManager m_PropsViewerManager;
        [SerializeField] private TG_ModelViewerManager m_EntitiesViewerManager;

        [Header("Placed Objects")]
        [SerializeField] private Transform m_PropsHolder;
        [SerializeField] private Transform m_EntitiesHolder;
        /// <summary>
        /// Entry i is the scene object for entry i of PlacedPropDataList (entities likewise for
        /// PlacedEntityDataList), so both lists must be added to and removed from together.
        /// </summary>
        private List<GameObject> m_SpawnedProps = new List<GameObject>();
        private List<GameObject> m_SpawnedEntities = new List<GameObject>();

        // working copy of the grid part of the map, never a history snapshot itself
        private TG_MapData m_MapData;

        private Mesh m_Mesh;
        private MeshRenderer m_MeshRenderer;
        private MeshCollider m_MeshCollider;
        /// <summary>
        /// Copies of the mesh's arrays refreshed in RebuildGrid, so the per-frame ray test does not
        /// fetch the arrays from the mesh on every frame.
        /// </summary>
        private Vector3[] m_MeshVertices = new Vector3[0];
        private int[] m_MeshTriangles = new int[0];
        /// <summary>
        /// Owning cell of each mesh triangle, filled by BuildMapMesh with one entry per triangle,
        /// in the same order as the triangle list.
        /// </summary>
        private List<int> m_TriangleGridIndexes = new List<int>();

        private bool m_IsUIShown;
        private bool m_IsStrokeDirty;       // a paint drag changed something not yet saved
        /// <summary>
        /// -1 means no cell has been painted yet in the current drag; it stops a held button from
        /// repainting the same cell every frame.
        /// </summary>
        private int m_LastPaintedGrid = -1;

        /// <summary>
        /// Must run before a map is applied, since RebuildGrid writes into the mesh and collider
        /// set up here. Holders left empty in the inspector fall back to this object's transform,
        /// and the optional selectors and viewers are initialised only when assigned.
        /// </summary>
        public void Init()
        {
            m_Mesh = new Mesh();
            m_Mesh.name = "Grid";
            GetComponent<MeshFilter>().sharedMesh = m_Mesh;
            m_MeshRenderer = GetComponent<MeshRenderer>();
            m_MeshCollider = GetComponent<MeshCollider>();

            if (m_PropsHolder == null)
                m_PropsHolder = transform;
            if (m_EntitiesHolder == null)
                m_EntitiesHolder = transform;

            m_BrushButtonsUI.Init();
            m_BrushIntensityUI.Init();
            m_TopTextureSelector.Init();
            if (m_SideTextureSelector != null)
                m_SideTextureSelector.Init();
            if (m_PropsViewerManager != null)
                m_PropsViewerManager.Init();
            if (m_EntitiesViewerManager != null)
                m_EntitiesViewerManager.Init();
        }

        #region UI

        /// <summary>
        /// Showing hands over to RefreshBrushUI so only the current brush's panels appear; hiding
        /// closes every panel and the marker whatever the brush.
        /// </summary>
        public void SetGridManagerUI(bool status)
        {
            m_IsUIShown = status;

            if (status)
            {
                m_BrushButtonsUI.Show();
                RefreshBrushUI();
            }
            else
            {
                m_BrushButtonsUI.Hide();
                m_BrushIntensityUI.Hide();
                m_TopTextureSelector.HideTextureSelector();
                if (m_SideTextureSelector != null)
                    m_SideTextureSelector.HideTextureSelector();
                if (m_PropsViewerManager != null)
                    m_PropsViewerManager.HideUI();
                if (m_EntitiesViewerManager != null)
                    m_EntitiesViewerManager.HideUI();
                m_GridMarker.HideGridMarker();
            }
        }

        /// <summary>
        /// Called by the brush buttons (an int, as inspector events take no enums): the TG_BrushMode value.
        /// </summary>
        public void ChangeBrushMode(int brushMode)
        {
            m_BrushMode = (TG_BrushMode)brushMode;
            // While the UI is hidden only the mode is stored; its panels appear on the next
            // SetGridManagerUI(true).
            if (m_IsUIShown)
                RefreshBrushUI();
        }

        // Only the panels the brush needs are shown.
        private void RefreshBrushUI()
        {
            // Only the brushes that move heights by an amount use the intensity panel; FLATTEN
            // works out its own height.
            if (m_BrushMode == TG_BrushMode.SLOPE || m_BrushMode == TG_BrushMode.EXTRUDE)
                m_BrushIntensityUI.Show();
            else
                m_BrushIntensityUI.Hide();

            if (m_BrushMode == TG_BrushMode.PAINT)
            {
                m_TopTextureSelector.ShowTextureSelector();
                if (m_SideTextureSelector != null)
                    m_SideTextureSelector.ShowTextureSelector();
            }
            else
            {
                m_TopTextureSelector.HideTextureSelector();
                if (m_SideTextureSelector != null)
                    m_SideTextureSelector.HideTextureSelector();
            }

            if (m_PropsViewerManager != null)
            {
                if (m_BrushMode == TG_BrushMode.PLACE_PROPS) m_PropsViewerManager.ShowUI();
                else m_PropsViewerManager.HideUI();
            }
            if (m_EntitiesViewerManager != null)
            {
                if (m_BrushMode == TG_BrushMode.PLACE_ADD_ENTITIES) m_EntitiesViewerManager.ShowUI();
                else m_EntitiesViewerManager.HideUI();
            }
        }

        #endregion

        #region Update

        // called every frame by the level editor manager while in grid mode
        public void UpdateDefault()
        {
            // Nothing to edit until ApplyMapChanges has created the working map.
            if (m_MapData == null)
                return;

            // Rotation cycles even when the mouse is off the grid, for example 3 goes back to 0.
            if (Input.GetKeyDown(KeyCode.R))
                m_Rotation = (m_Rotation + 1) % 4;

            // A paint drag is one history entry, saved once both buttons are up.
            if (m_IsStrokeDirty && !Input.GetMouseButton(0) && !Input.GetMouseButton(1))
            {
                m_IsStrokeDirty = false;
                m_LastPaintedGrid = -1;
                SaveChanges();
            }

            // The stroke check above runs before this early return, so a drag released over UI or
            // off the grid is still saved.
            int gridIndex;
            Vector3 hitPoint;
            if (IsPointerOverUI() || !TryGetGridUnderMouse(out gridIndex, out hitPoint))
            {
                m_GridMarker.HideGridMarker();
                return;
            }

            // The marker follows the hovered cell even with no button held, previewing the paint
            // or the footprint.
            ShowMarker(gridIndex);

            switch (m_BrushMode)
            {
                case TG_BrushMode.SLOPE:
                    // GetMouseButtonDown is true only on the press frame, so each click moves one
                    // corner by one step: left raises by the brush amount, right lowers.
                    if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
                    {
                        int corner = GetNearestCorner(gridIndex, hitPoint);
                        ChangeHeight(gridIndex * TG_GridHelper.VERTICES_PER_GRID + corner, Input.GetMouseButtonDown(0) ? GetBrushAmount() : -GetBrushAmount());
                        OnHeightsChanged();
                    }
                    break;
                case TG_BrushMode.FLATTEN:
                    // Left click only; flattening has no opposite action.
                    if (Input.GetMouseButtonDown(0))
                    {
                        Flatten(gridIndex);
                        OnHeightsChanged();
                    }
                    break;
                case TG_BrushMode.EXTRUDE:
                    // The amount is read once, so all four corners move alike and a sloped cell
                    // keeps its shape unless a corner meets the 0 or maximum clamp.
                    if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
                    {
                        float amount = Input.GetMouseButtonDown(0) ? GetBrushAmount() : -GetBrushAmount();
                        for (int i = 0; i < TG_GridHelper.VERTICES_PER_GRID; i++)
                        {
                            ChangeHeight(gridIndex * TG_GridHelper.VERTICES_PER_GRID + i, amount);
                        }
                        OnHeightsChanged();
                    }
                    break;
                case TG_BrushMode.PAINT:
                    // left paints the top, right the sides; dragging paints each cell entered
                    if ((Input.GetMouseButton(0) || Input.GetMouseButton(1)) && gridIndex != m_LastPaintedGrid)
                    {
                        // The top face is painted while the left button is held; with both buttons
                        // held the top wins.
                        Paint(gridIndex, Input.GetMouseButton(0));
                        m_LastPaintedGrid = gridIndex;
                    }
                    break;
                case TG_BrushMode.PLACE_PROPS:
                    // Nothing is placed until a model is selected in the matching viewer.
                    if (Input.GetMouseButtonDown(0) && m_PropsViewerManager != null && m_PropsViewerManager.SelectedData != null)
                        PlaceObject(m_MapData.PlacedPropDataList, m_SpawnedProps, m_PropsHolder, m_PropsViewerManager, gridIndex);
                    break;
                case TG_BrushMode.DELETE_PROPS:
                    // Removes the first prop in the list whose footprint covers the clicked cell.
                    if (Input.GetMouseButtonDown(0))
                        DeleteObject(m_MapData.PlacedPropDataList, m_SpawnedProps, gridIndex);
                    break;
                case TG_BrushMode.PLACE_ADD_ENTITIES:
                    if (Input.GetMouseButtonDown(0) && m_EntitiesViewerManager != null && m_EntitiesViewerManager.SelectedData != null)
                        PlaceObject(m_MapData.PlacedEntityDataList, m_SpawnedEntities, m_EntitiesHolder, m_EntitiesViewerManager, gridIndex);
                    break;
                case TG_BrushMode.DELETE_SPAWN_POINT:
                    // Removes from the entity list, the same list PLACE_ADD_ENTITIES adds to.
                    if (Input.GetMouseButtonDown(0))
                        DeleteObject(m_MapData.PlacedEntityDataList, m_SpawnedEntities, gridIndex);
                    break;
            }
        }

        private bool IsPointerOverUI()
        {
            // Without an EventSystem in the scene the pointer never counts as over UI.
            return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
        }

        /// <summary>
        /// The cell under the mouse. The physics ray only tells that the grid's collider is under the
        /// mouse; the cell comes from the nearest ground triangle the ray crosses.
        /// </summary>
        public bool TryGetGridUnderMouse(out int gridIndex, out Vector3 hitPoint)
        {
            gridIndex = -1;
            hitPoint = Vector3.zero;

            Camera camera = Camera.main;
            if (m_MapData == null || camera == null)
                return false;

            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            bool isGridHit = false;
            // RaycastAll rather than a single hit, so another collider in front of the grid on the
            // same layers does not hide it.
            RaycastHit[] hits = Physics.RaycastAll(ray, Mathf.Infinity, m_GridLayerMask);
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].collider == m_MeshCollider)
                    isGridHit = true;
            }
            if (!isGridHit)
                return false;

            // Every mesh triangle is tested, walls included; a wall hit picks the cell that owns
            // the wall, which is the one whose edge stands higher.
            float nearest = float.MaxValue;
            for (int t = 0; t + 2 < m_MeshTriangles.Length; t += 3)
            {
                float distance;
                if (RayTriangle(ray.origin, ray.direction, m_MeshVertices[m_MeshTriangles[t]], m_MeshVertices[m_MeshTriangles[t + 1]], m_MeshVertices[m_MeshTriangles[t + 2]], out distance)
                    && distance < nearest)
                {
                    nearest = distance;
                    // t / 3 turns a position in the triangle list into the triangle's number, for
                    // example t = 9 is triangle 3.
                    gridIndex = m_TriangleGridIndexes[t / 3];
                }
            }

            if (gridIndex < 0)
                return false;

            // The ray's direction has unit length, so nearest is a world distance and this is the
            // point GetNearestCorner uses.
            hitPoint = ray.origin + ray.direction * nearest;
            return true;
        }

        // two-sided ray and triangle test (Moller-Trumbore)
        private static bool RayTriangle(Vector3 origin, Vector3 direction, Vector3 a, Vector3 b, Vector3 c, out float distance)
        {
            distance = 0f;
            Vector3 edge1 = b - a;
            Vector3 edge2 = c - a;
            Vector3 p = Vector3.Cross(direction, edge2);
            float det = Vector3.Dot(edge1, p);
            // A near-zero determinant means the ray runs parallel to the triangle's plane.
            if (Mathf.Abs(det) < 1e-7f)
                return false;

            float invDet = 1f / det;
            Vector3 s = origin - a;
            float u = Vector3.Dot(s, p) * invDet;
            // u and v are barycentric weights; the point lies inside only when u, v and u + v all
            // fall in 0 to 1.
            if (u < 0f || u > 1f)
                return false;

            Vector3 q = Vector3.Cross(s, edge1);
            float v = Vector3.Dot(direction, q) * invDet;
            if (v < 0f || u + v > 1f)
                return false;

            distance = Vector3.Dot(edge2, q) * invDet;
            // Hits behind the ray origin are rejected.
            return distance > 0f;
        }

        private void ShowMarker(int gridIndex)
        {
            Vector2[] uv = null;
            int[] footprint = null;

            // Paint previews the selected top texture at the current rotation; the placement modes
            // preview the footprint instead.
            if (m_BrushMode == TG_BrushMode.PAINT)
                uv = m_TopTextureSelector.GetSelectedTextureUVCoord(m_Rotation);
            else if (m_BrushMode == TG_BrushMode.PLACE_PROPS && m_PropsViewerManager != null)
                footprint = GetFootprint(gridIndex, m_PropsViewerManager.SelectedData);
            else if (m_BrushMode == TG_BrushMode.PLACE_ADD_ENTITIES && m_EntitiesViewerManager != null)
                footprint = GetFootprint(gridIndex, m_EntitiesViewerManager.SelectedData);

            if (footprint == null)
            {
                // Single-cell marker for every other brush, and whenever the placement model is
                // unselected or too large for the map; uv is null except when painting.
                m_GridMarker.ShowGridMarker(TG_GridHelper.GetGridVertices(m_MapData.Vertices, gridIndex), uv);
                return;
            }

            // One quad over the whole footprint: the outer corners of its corner cells.
            int first = footprint[0];
            int last = footprint[footprint.Length - 1];
            // The footprint runs row by row from its bottom-left cell to its top-right one. For
            // example, with map width 10 and footprint 58, 59, 68, 69, 78, 79: widthX = 9 - 8 = 1,
            // so topLeft = 78 and bottomRight = 59, and corners 0, 1, 2, 3 of those four cells
            // span the whole block.
            int widthX = (int)TG_GridHelper.IndexToGridPos(last, m_MapData.MapWidthX).x - (int)TG_GridHelper.IndexToGridPos(first, m_MapData.MapWidthX).x;
            int topLeft = last - widthX;
            int bottomRight = first + widthX;
            Vector3[] corners = new Vector3[]
            {
                m_MapData.Vertices[first * TG_GridHelper.VERTICES_PER_GRID],
                m_MapData.Vertices[topLeft * TG_GridHelper.VERTICES_PER_GRID + 1],
                m_MapData.Vertices[last * TG_GridHelper.VERTICES_PER_GRID + 2],
                m_MapData.Vertices[bottomRight * TG_GridHelper.VERTICES_PER_GRID + 3]
            };
            m_GridMarker.ShowGridMarker(corners);
        }

        #endregion

        #region Brushes

        private float GetBrushAmount()
        {
            // Random mode draws a new value on each call; the extrude brush fetches it once per
            // click.
            if (m_BrushIntensityUI.IsUsingRandomHeight())
                return m_BrushIntensityUI.RandomSlider.GetRandomValue();
            return m_BrushIntensityUI.SlopeIntensity;
        }

        // corner of the cell nearest the point, in the vertex ring order
        private int GetNearestCorner(int gridIndex, Vector3 point)
        {
            Vector2 gridPos = TG_GridHelper.IndexToGridPos(gridIndex, m_MapData.MapWidthX);
            // With cell size 2, cell (3, 1) and point x 7.2, z 2.4: 7.2 / 2 - 3 = 0.6 is right,
            // 2.4 / 2 - 1 = 0.2 is bottom, so the result is corner 3, bottom-right.
            bool isRight = point.x / m_MapData.GridSize - gridPos.x >= 0.5f;
            bool isTop = point.z / m_MapData.GridSize - gridPos.y >= 0.5f;

            if (!isRight)
                return isTop ? 1 : 0;
            return isTop ? 2 : 3;
        }

        private void ChangeHeight(int vertexIndex, float amount)
        {
            Vector3 vertex = m_MapData.Vertices[vertexIndex];
            // Clamped first, then rounded: with maximum 10, a height of 9.95 raised by 0.3 gives
            // 10.25, clamped to 10.
            vertex.y = RoundHeight(Mathf.Clamp(vertex.y + amount, 0f, m_MaxHeight));
            m_MapData.Vertices[vertexIndex] = vertex;
        }

        // every corner to the average height
        private void Flatten(int gridIndex)
        {
            int start = gridIndex * TG_GridHelper.VERTICES_PER_GRID;
            float sum = 0f;
            for (int i = 0; i < TG_GridHelper.VERTICES_PER_GRID; i++)
            {
                sum += m_MapData.Vertices[start + i].y;
            }

            // Corners at 1, 2, 2 and 0 average to 5 / 4 = 1.25, and all four are set to that.
            float height = RoundHeight(sum / TG_GridHelper.VERTICES_PER_GRID);
            for (int i = 0; i < TG_GridHelper.VERTICES_PER_GRID; i++)
            {
                Vector3 vertex = m_MapData.Vertices[start + i];
                vertex.y = height;
                m_MapData.Vertices[start + i] = vertex;
            }
        }

        // heights are kept to hundredths so repeated steps do not drift
        private static float RoundHeight(float height)
        {
            // For example 1.734 becomes 1.73.
            return Mathf.Round(height * 100f) / 100f;
        }

        /// <summary>
        /// Every height edit rebuilds the mesh and collider, moves placed objects onto the new
        /// corner heights and reports the edit at once, unlike paint drags.
        /// </summary>
        private void OnHeightsChanged()
        {
            RebuildGrid();
            RepositionObjects(m_MapData.PlacedPropDataList, m_SpawnedProps);
            RepositionObjects(m_MapData.PlacedEntityDataList, m_SpawnedEntities);
            SaveChanges();
        }

        private void Paint(int gridIndex, bool isTop)
        {
            TG_GridData gridData = m_MapData.GridDataList[gridIndex];
            if (isTop)
            {
                gridData.TopUVs = m_TopTextureSelector.GetSelectedTextureUVCoord(m_Rotation);
            }
            else
            {
                if (m_SideTextureSelector == null)
                    return;
                // The side selector is asked without the rotation, so R turns only top paint.
                gridData.SideUVs = m_SideTextureSelector.GetSelectedTextureUVCoord();
            }

            // The mesh is rebuilt for each painted cell to show the change, but saving waits until
            // UpdateDefault sees both buttons up.
            RebuildGrid();
            m_IsStrokeDirty = true;
        }

        /// <summary>
        /// The cells a model covers when anchored at the cell (growing toward +X and +Z, its size
        /// turned with the rotation), pushed back inside the map; null when it cannot fit.
        /// </summary>
        private int[] GetFootprint(int gridIndex, TG_SO_ModelData data)
        {
            if (data == null)
                return null;

            // Sizes below 1 count as 1.
            int sizeX = Mathf.Max(1, data.SizeX);
            int sizeZ = Mathf.Max(1, data.SizeZ);
            if (m_Rotation % 2 == 1)
            {
                int temp = sizeX;
                sizeX = sizeZ;
                sizeZ = temp;
            }
            // Too large on either side after turning, so there is no placement at all.
            if (sizeX > m_MapData.MapWidthX || sizeZ > m_MapData.MapWidthZ)
                return null;

            Vector2 gridPos = TG_GridHelper.IndexToGridPos(gridIndex, m_MapData.MapWidthX);
            // Anchors near the far edge are pushed back: on a 10 by 8 map a 2 by 3 model anchored
            // at (9, 7) starts at (8, 5), covering cells 58, 59, 68, 69, 78, 79.
            int startX = Mathf.Clamp((int)gridPos.x, 0, m_MapData.MapWidthX - sizeX);
            int startZ = Mathf.Clamp((int)gridPos.y, 0, m_MapData.MapWidthZ - sizeZ);

            // Filled row by row from (startX, startZ), so the first entry is the bottom-left cell
            // and the last the top-right one, which ShowMarker relies on.
            int[] indexes = new int[sizeX * sizeZ];
            int n = 0;
            for (int z = startZ; z < startZ + sizeZ; z++)
            {
                for (int x = startX; x < startX + sizeX; x++)
                {
                    indexes[n++] = TG_GridHelper.GridPosToIndex(x, z, m_MapData.MapWidthX);
                }
            }
            return indexes;
        }

        // Props and entities may not overlap each other.
        private bool IsGridOccupied(int gridIndex)
        {
            // Both lists are searched, so a prop cannot go on an entity's cell and the other way
            // round.
            return FindObjectOnGrid(m_MapData.PlacedPropDataList, gridIndex) >= 0 || FindObjectOnGrid(m_MapData.PlacedEntityDataList, gridIndex) >= 0;
        }

        private static int FindObjectOnGrid(List<TG_PlacedObjectData> placedList, int gridIndex)
        {
            for (int i = 0; i < placedList.Count; i++)
            {
                if (placedList[i].IsOnGrid(gridIndex))
                    return i;
            }
            return -1;
        }

        private void PlaceObject(List<TG_PlacedObjectData> placedList, List<GameObject> spawnedList, Transform holder, TG_ModelViewerManager viewerManager, int gridIndex)
        {
            TG_SO_ModelData data = viewerManager.SelectedData;
            int[] footprint = GetFootprint(gridIndex, data);
            if (footprint == null)
            {
                Debug.Log("Model does not fit on the map!");
                return;
            }

            // Every cell is checked before anything is added, so a blocked footprint changes
            // nothing.
            for (int i = 0; i < footprint.Length; i++)
            {
                if (IsGridOccupied(footprint[i]))
                {
                    Debug.Log("Grid already occupied!");
                    return;
                }
            }

            // Both lists get their new entry at the end, keeping the index pairing that
            // DeleteObject uses.
            TG_PlacedObjectData placedData = new TG_PlacedObjectData(data.ID, footprint, m_Rotation);
            placedList.Add(placedData);
            spawnedList.Add(SpawnObject(placedData, viewerManager, holder));

            RefreshWalkability();
            SaveChanges();
        }

        private void DeleteObject(List<TG_PlacedObjectData> placedList, List<GameObject> spawnedList, int gridIndex)
        {
            int index = FindObjectOnGrid(placedList, gridIndex);
            if (index < 0)
                return;

            // One index serves both lists, which holds only while they grow and shrink together.
            placedList.RemoveAt(index);
            Destroy(spawnedList[index]);
            spawnedList.RemoveAt(index);

            RefreshWalkability();
            SaveChanges();
        }

        // Cells under props are blocked for the battle's pathfinding; entities (bases, buildings) are not.
        private void RefreshWalkability()
        {
            for (int i = 0; i < m_MapData.GridDataList.Count; i++)
            {
                // Every cell is recomputed, so a cell is walkable again once its last covering
                // prop is deleted, and walkability set any other way is overwritten.
                m_MapData.GridDataList[i].IsWalkable = FindObjectOnGrid(m_MapData.PlacedPropDataList, i) < 0;
            }
        }

        #endregion

        #region Map Data

        /// <summary>
        /// Shows the given map; it is copied, so later edits never change a history snapshot.
        /// </summary>
        public void ApplyMapChanges(TG_MapData mapData)
        {
            // The working map receives a deep copy via CopyGridData, so brush edits write only to
            // it; CurrentMapData, however, is set to the passed map itself.
            m_MapData = new TG_MapData();
            CopyGridData(mapData, m_MapData);
            TG_GridHelper.CurrentMapData = mapData;

            // The theme is looked up only when the database has entries; otherwise the renderer
            // keeps its current texture.
            if (m_MapTextureDatabase != null && m_MapTextureDatabase.MapTextureDataList.Count > 0)
                ApplyTheme(m_MapTextureDatabase.GetDataByID(m_MapData.TextureID, true));

            RebuildGrid();
            // Old scene objects are destroyed and new ones spawned in list order, restoring the
            // index pairing for this map.
            RespawnObjects();
        }

        // writes the grid part of the working map into a new history snapshot
        public void SaveGridData(TG_MapData mapData)
        {
            // Nothing is written before a map has been applied.
            if (m_MapData == null)
                return;

            // The reverse direction of ApplyMapChanges: the working map is deep-copied into the
            // snapshot, so the snapshot gets its own lists.
            CopyGridData(m_MapData, mapData);
            mapData.MapName = MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.LastMapName;
        }

        /// <summary>
        /// A new flat map of width x height cells at ground level, keeping the current theme, painted
        /// with the first top and side paints. The AI placements of the old map are dropped with it.
        /// </summary>
        public void RegenerateGrid(int width, int height)
        {
            // With the default maximum of 100, a request for 150 by 0 becomes 100 by 1.
            width = Mathf.Clamp(width, 1, m_MaxMapWidth);
            height = Mathf.Clamp(height, 1, m_MaxMapWidth);

            // The current theme is kept; without one the database's first theme is used, and with
            // no database the ID stays empty.
            string textureID = m_MapData != null ? m_MapData.TextureID : string.Empty;
            if (string.IsNullOrEmpty(textureID) && m_MapTextureDatabase != null && m_MapTextureDatabase.MapTextureDataList.Count > 0)
                textureID = m_MapTextureDatabase.MapTextureDataList[0].TextureID;

            TG_MapData mapData = new TG_MapData();
            mapData.GridSize = m_GridSize;
            mapData.MapWidthX = width;
            mapData.MapWidthZ = height;
            mapData.TextureID = textureID;

            Vector2[] topUVs = m_TopTextureSelector.GetTextureUVCoords(0);
            Vector2[] sideUVs = m_SideTextureSelector != null ? m_SideTextureSelector.GetTextureUVCoords(0) : new Vector2[0];
            for (int z = 0; z < height; z++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Four corners per cell in ring order bottom-left, top-left, top-right,
                    // bottom-right at height 0, so cell (x, z) owns vertices from (z * width + x)
                    // * 4, matching GridPosToIndex.
                    mapData.Vertices.Add(new Vector3(x * m_GridSize, 0f, z * m_GridSize));
                    mapData.Vertices.Add(new Vector3(x * m_GridSize, 0f, (z + 1) * m_GridSize));
                    mapData.Vertices.Add(new Vector3((x + 1) * m_GridSize, 0f, (z + 1) * m_GridSize));
                    mapData.Vertices.Add(new Vector3((x + 1) * m_GridSize, 0f, z * m_GridSize));

                    TG_GridData gridData = new TG_GridData();
                    // Each cell gets its own array copies, so painting one cell cannot reach
                    // another through a shared array.
                    gridData.TopUVs = (Vector2[])topUVs.Clone();
                    gridData.SideUVs = (Vector2[])sideUVs.Clone();
                    mapData.GridDataList.Add(gridData);
                }
            }

            // The new map becomes the working map and is shown before the AI placement is cleared
            // and the change is reported.
            ApplyMapChanges(mapData);
            MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.AIEditorManager.ClearLastPlacement();
            SaveChanges();
        }

        public void ChangeMapTheme(TG_MapTextureData textureData)
        {
            // The look changes even with no map loaded; the ID is stored and saved only when a
            // working map exists.
            ApplyTheme(textureData);

            if (m_MapData != null)
            {
                m_MapData.TextureID = textureData.TextureID;
                SaveChanges();
            }
        }

        private void ApplyTheme(TG_MapTextureData textureData)
        {
            if (textureData == null)
                return;

            // Renderer.material gives this renderer its own material instance, so the shared
            // material asset keeps its texture.
            m_MeshRenderer.material.mainTexture = textureData.Texture;
            m_TopTextureSelector.UpdatePaintTexture(textureData.Texture);
            if (m_SideTextureSelector != null)
                m_SideTextureSelector.UpdatePaintTexture(textureData.Texture);
        }

        private void SaveChanges()
        {
            MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.SaveMapChanges();
        }

        private static void CopyGridData(TG_MapData source, TG_MapData target)
        {
            // Vector3 is a struct, so the new list shares nothing with the source's vertices.
            target.GridSize = source.GridSize;
            target.MapWidthX = source.MapWidthX;
            target.MapWidthZ = source.MapWidthZ;
            target.TextureID = source.TextureID;
            target.Vertices = new List<Vector3>(source.Vertices);

            // Grid data and placed objects are cloned entry by entry instead of sharing
            // references, so neither map can change the other.
            target.GridDataList = new List<TG_GridData>();
            for (int i = 0; i < source.GridDataList.Count; i++)
            {
                target.GridDataList.Add(source.GridDataList[i].Clone());
            }

            target.PlacedPropDataList = new List<TG_PlacedObjectData>();
            for (int i = 0; i < source.PlacedPropDataList.Count; i++)
            {
                target.PlacedPropDataList.Add(source.PlacedPropDataList[i].Clone());
            }

            target.PlacedEntityDataList = new List<TG_PlacedObjectData>();
            for (int i = 0; i < source.PlacedEntityDataList.Count; i++)
            {
                target.PlacedEntityDataList.Add(source.PlacedEntityDataList[i].Clone());
            }
        }

        #endregion

        #region Mesh & Objects

        private void RebuildGrid()
        {
            TG_GridHelper.BuildMapMesh(m_MapData, m_Mesh, m_TriangleGridIndexes);
            // Read right after BuildMapMesh so that these caches and m_TriangleGridIndexes
            // describe the same triangles for the ray test.
            m_MeshVertices = m_Mesh.vertices;
            m_MeshTriangles = m_Mesh.triangles;

            // reassigned so the collider takes the new shape
            m_MeshCollider.sharedMesh = null;
            m_MeshCollider.sharedMesh = m_Mesh;
        }

        private void RespawnObjects()
        {
            // Both lists are emptied first, so the new objects land at index i for placed entry i.
            ClearSpawned(m_SpawnedProps);
            ClearSpawned(m_SpawnedEntities);

            for (int i = 0; i < m_MapData.PlacedPropDataList.Count; i++)
            {
                m_SpawnedProps.Add(SpawnObject(m_MapData.PlacedPropDataList[i], m_PropsViewerManager, m_PropsHolder));
            }
            for (int i = 0; i < m_MapData.PlacedEntityDataList.Count; i++)
            {
                m_SpawnedEntities.Add(SpawnObject(m_MapData.PlacedEntityDataList[i], m_EntitiesViewerManager, m_EntitiesHolder));
            }
        }

        private static void ClearSpawned(List<GameObject> spawnedList)
        {
            for (int i = 0; i < spawnedList.Count; i++)
            {
                // Destroy takes effect at the end of the frame; the list is emptied at once.
                Destroy(spawnedList[i]);
            }
            spawnedList.Clear();
        }

        // An ID the viewer does not know still gets an empty object, so the lists stay paired.
        private GameObject SpawnObject(TG_PlacedObjectData placedData, TG_ModelViewerManager viewerManager, Transform holder)
        {
            TG_SO_ModelData modelData = viewerManager != null ? viewerManager.GetModelSOByID(placedData.ObjectID) : null;
            // The footprint's centre at its highest corner; for example cells (8, 5) and (9, 5)
            // with cell size 2 give x = (17 + 19) / 2 = 18.
            Vector3 position = TG_GridHelper.GetPlacedObjectPosition(m_MapData, placedData.GridIndexes);

            GameObject spawned;
            if (modelData != null && modelData.Prefab != null)
            {
                // Spawned under the holder at the world position, turned by the placed data's
                // rotation.
                spawned = Instantiate(modelData.Prefab, position, placedData.GetRotation(), holder);
            }
            else
            {
                // A bare object named after the ID stands in the model's place.
                spawned = new GameObject(placedData.ObjectID);
                spawned.transform.SetParent(holder);
                spawned.transform.position = position;
                spawned.transform.rotation = placedData.GetRotation();
            }
            return spawned;
        }

        private void RepositionObjects(List<TG_PlacedObjectData> placedList, List<GameObject> spawnedList)
        {
            // Only positions change and rotations stay. The loop stops at the shorter list if the
            // two counts differ.
            for (int i = 0; i < placedList.Count && i < spawnedList.Count; i++)
            {
                spawnedList[i].transform.position = TG_GridHelper.GetPlacedObjectPosition(m_MapData, placedList[i].GridIndexes);
            }
        }

        #endregion
    }
}
