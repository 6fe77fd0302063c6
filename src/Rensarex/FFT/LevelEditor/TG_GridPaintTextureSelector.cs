/*
 * Builds a palette of selectable atlas cells: Init spawns one toggle-backed image for each
 * non-transparent cell in the configured grid range, each showing its cell through a RawImage
 * uvRect. The toggles share a ToggleGroup, and the selected entry is found by scanning them, with
 * its index cached in m_CurrentActiveGridPaintIndex. Callers read the chosen cell's uvRect back as
 * four corner UVs, optionally rotated, for texturing a face. UpdatePaintTexture swaps the atlas on
 * entries already spawned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
    public class TG_GridPaintTextureSelector : MonoBehaviour
    {
        /// <summary>
        /// TOP spawns every cell in the range; SIDE spawns only cells whose y index equals the
        /// start y, one for each x.
        /// </summary>
        public enum PaintType // texture upload will follow the selected type
        {
            TOP = 0,
            SIDE = 1
        }

        [Header("Texture Data")]
        [SerializeField] private PaintType m_PaintType;
        [SerializeField] private Texture2D m_LevelTexture; // texture atlas
        [SerializeField, Tooltip("width of texture atlas in pixel")] private float m_TextureAtlasWidth;
        [SerializeField, Tooltip("height of texture atlas in pixel")] private float m_TextureAtlasHeight;
        [SerializeField, Tooltip("grid size of a texture element in pixel")] private float m_TextureGridSize;
        /// <summary>
        /// Start and end are inclusive grid indices; their x steps horizontally across the atlas
        /// and their y steps vertically.
        /// </summary>
        [SerializeField, Tooltip("texture start coordinate in grid index")] private Vector2 m_TextureStartCoordinate;
        [SerializeField, Tooltip("texture end coordinate in grid index")] private Vector2 m_TextureEndCoordinate;
        /// <summary>
        /// List order is spawn order, so an index here is what GetTextureUVCoords(int) and
        /// GetGridPaintByIndex expect.
        /// </summary>
        private List<TG_GridPaint> m_SpawnedGridPaints = new List<TG_GridPaint>();

        [Header("Grid Paint Var")]
        [SerializeField] private GameObject m_GridPaintPrefab;
        [SerializeField] private Transform m_GridPaintsHolder;
        [SerializeField] private ToggleGroup m_ToggelGroup;
        /// <summary>
        /// Starts at 0 so the first spawned entry is switched on by default.
        /// </summary>
        private int m_CurrentActiveGridPaintIndex = 0;

        public void Init()
        {
            SpawnGridPaints();
        }

        public PaintType GetPaintType()
        {
            return m_PaintType;
        }

        public void ShowTextureSelector()
        {
            this.gameObject.SetActive(true);
        }

        public void HideTextureSelector()
        {
            this.gameObject.SetActive(false);
        }

        // get texture coordinate of the selected texture, returns array of vertices for face texture
        public Vector2[] GetSelectedTextureUVCoord(int rot = 0)
        {
            TG_GridPaint selectedPaint = GetActiveGridPaint();
            return GetTextureUVCoords(selectedPaint, rot);
        }

        public Vector2[] GetTextureUVCoords(int index, int rot = 0)
        {
            TG_GridPaint selectedPaint = GetGridPaintByIndex(index);
            return GetTextureUVCoords(selectedPaint, rot);
        }

        /// <summary>
        /// Corners are built bottom-left, top-left, top-right, bottom-right in UV space, then
        /// corner i is placed at slot (i + rot) mod 4. With rot 1, slot 0 gets bottom-right, slot 1
        /// bottom-left, slot 2 top-left and slot 3 top-right. A rot of 4 or more wraps, so rot 5
        /// gives the same order as rot 1.
        /// </summary>
        public Vector2[] GetTextureUVCoords(TG_GridPaint paint, int rot = 0)
        {
            Rect uvRect = paint.RawImage.uvRect;
            Vector2[] uvVertices = new Vector2[4]
            {
                new Vector2(uvRect.x, uvRect.y),
                new Vector2(uvRect.x, uvRect.y + uvRect.height),
                new Vector2(uvRect.x + uvRect.width, uvRect.y + uvRect.height),
                new Vector2(uvRect.x + uvRect.width, uvRect.y)
            };

            int iRot = 0;
            Vector2[] finalUVCoord = new Vector2[uvVertices.Length];
            for (int i = 0; i < uvVertices.Length; i++)
            {
                Vector2 tempValue = uvVertices[i];
                iRot = i + rot;

                if (iRot >= uvVertices.Length)
                {
                    iRot = iRot % uvVertices.Length;
                }

                finalUVCoord[iRot] = tempValue;
            }

            return finalUVCoord;
        }

        // converts uv rect coordinate to texture coordinate base off texture pixel width and height
        public Vector2 ConvertUVtoTextureCoord(Vector2 uvCoord)
        {
            Vector2 uCoord;
            uCoord.x = uvCoord.x * m_TextureAtlasWidth;
            uCoord.y = uvCoord.y * m_TextureAtlasHeight;
            return uCoord;
        }

        // spawn and fill grid paints with imported texture
        private void SpawnGridPaints()
        {
            // horizontal x vertical
            float horizontalGridCount = Mathf.Round(m_TextureAtlasWidth / m_TextureGridSize);
            float verticalGridCount = Mathf.Round(m_TextureAtlasHeight / m_TextureGridSize);

            // for uv rect width and height
            float gridUVRectWidth = 1f / horizontalGridCount;
            float gridUVRectHeight = 1f / verticalGridCount;

            // Both loops include the end index, and the float counters step by 1.
            for (float row = m_TextureStartCoordinate.x; row <= m_TextureEndCoordinate.x; row++)
            {
                for (float col = m_TextureStartCoordinate.y; col <= m_TextureEndCoordinate.y; col++)
                {
                    if (m_PaintType == PaintType.TOP)
                    {
                        SpawnGridPaintUI(row, col, horizontalGridCount, verticalGridCount, gridUVRectWidth, gridUVRectHeight);
                    }
                    else if (m_PaintType == PaintType.SIDE)
                    {
                        // only show on first col
                        if (col == m_TextureStartCoordinate.y)
                        {
                            SpawnGridPaintUI(row, col, horizontalGridCount, verticalGridCount, gridUVRectWidth, gridUVRectHeight);
                        }
                    }
                }
            }

            // Needs at least one spawned entry, since element 0 of the list is read here.
            m_SpawnedGridPaints[m_CurrentActiveGridPaintIndex].Toggle.isOn = true; // default
        }

        // spawn individual grid paint and set the uv based off the given grid
        private void SpawnGridPaintUI(float x, float y, float horizontalGridCount, float verticalGridCount, float gridUVRectWidth, float gridUVRectHeight)
        {
            // get texture pixel coordinate for current grid (to check for empty texture)
            int texturePixelX = Mathf.RoundToInt(m_TextureGridSize * x); // column
            int texturePixelY = Mathf.RoundToInt(m_TextureGridSize * y); // row

            if (m_LevelTexture.GetPixel(texturePixelX, texturePixelY).a != 0f) // dont spawn if the texture is empty there
            {
                // spawn grid paint base off input value
                GameObject gridPaintGO = Instantiate(m_GridPaintPrefab, m_GridPaintsHolder, false);
                TG_GridPaint newGridPaint = gridPaintGO.GetComponent<TG_GridPaint>();

                // set toggle
                newGridPaint.Toggle.isOn = false;
                // The shared ToggleGroup keeps the entries mutually exclusive, which the index
                // scans below depend on.
                newGridPaint.Toggle.group = m_ToggelGroup;

                // set raw image rect and uv
                newGridPaint.RawImage.texture = m_LevelTexture;

                Rect uvRect;
                uvRect = new Rect();
                // Cell (3, 2) in a 16 by 8 grid gives a rect starting at (0.1875, 0.25).
                uvRect.x = x / horizontalGridCount;
                uvRect.y = y / verticalGridCount;
                uvRect.width = gridUVRectWidth;
                uvRect.height = gridUVRectHeight;
                newGridPaint.RawImage.uvRect = uvRect;

                gridPaintGO.SetActive(true);

                m_SpawnedGridPaints.Add(newGridPaint); // keep ref
            }
        }

        /// <summary>
        /// The Texture must be a Texture2D, since the explicit cast throws otherwise. Entries are
        /// not respawned, so the set of cells stays the one found in the old atlas.
        /// </summary>
        public void UpdatePaintTexture(Texture newTexture)
        {
            m_LevelTexture = (Texture2D)newTexture;

            // update all paint images
            for (int i = 0; i < m_SpawnedGridPaints.Count; i++)
            {
                m_SpawnedGridPaints[i].RawImage.texture = m_LevelTexture;
            }
        }

        /// <summary>
        /// Always rescans the toggles and updates the cache; this relies on one toggle being on.
        /// </summary>
        public TG_GridPaint GetActiveGridPaint()
        {
            m_CurrentActiveGridPaintIndex = RefreshActiveGridPaintIndex();
            return GetGridPaintByIndex(m_CurrentActiveGridPaintIndex);
        }

        /// <summary>
        /// Returns the first entry whose toggle is on, or -1 when none is.
        /// </summary>
        public int RefreshActiveGridPaintIndex()
        {
            for (int i = 0; i < m_SpawnedGridPaints.Count; i++)
            {
                if (m_SpawnedGridPaints[i].Toggle.isOn)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Reuses the cached index while its toggle is still on and rescans only once it has been
        /// switched off.
        /// </summary>
        public int GetActiveGridPaintIndex()
        {
            if (!m_SpawnedGridPaints[m_CurrentActiveGridPaintIndex].Toggle.isOn)
            {
                 m_CurrentActiveGridPaintIndex = RefreshActiveGridPaintIndex();
            }
            return m_CurrentActiveGridPaintIndex;
        }

        public TG_GridPaint GetGridPaintByIndex(int index)
        {
            return m_SpawnedGridPaints[index];
        }
    }
}
