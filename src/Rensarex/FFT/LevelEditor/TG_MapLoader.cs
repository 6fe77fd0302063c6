using System.Collections.Generic;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// Builds the battle map: the ground mesh on this object (its collider on this object's layer, the
    /// ground layer, so ground raycasts hit it), the theme texture, the props and the additional
    /// entities (bases, buildings). The map is the level editor's test map when one is being
    /// previewed, else the battle's map from the persistents, else the default one.
    /// </summary>
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer), typeof(MeshCollider))]
    public class TG_MapLoader : MonoBehaviour
    {
        [Header("Map Source")]
        [SerializeField] private TG_SO_Persistents m_Persistents;
        [SerializeField, Tooltip("used when neither a preview nor a battle map is given")] private TG_SO_MapData m_DefaultMapData;

        [Header("Theme")]
        [SerializeField] private TG_SO_MapTextureDatabase m_MapTextureDatabase;

        [Header("Props & Entities")]
        [SerializeField] private TG_SO_BuildingAddEntityDatabase m_AddEntityDatabase;
        [SerializeField] private Transform m_PropsHolder;
        [SerializeField] private Transform m_EntitiesHolder;

        // not serialized: stays null until a map is loaded
        private TG_MapData m_LoadedMapData;
        public TG_MapData LoadedMapData { get { return m_LoadedMapData; } }

        public void Init()
        {
            m_LoadedMapData = GetMapDataToLoad();
            if (m_LoadedMapData == null)
            {
                Debug.LogError("NO MAP DATA TO LOAD!");
                return;
            }

            BuildGround();
            SpawnProps();
            SpawnEntities();
            Debug.Log("Map loaded: " + m_LoadedMapData.MapName);
        }

        private TG_MapData GetMapDataToLoad()
        {
            TG_MapPreviewer previewer = MyTools_GenericSingleton<TG_MapPreviewer>.Instance;
            if (previewer != null && previewer.MapToTest != null)
                return previewer.MapToTest;

            TG_SO_MapData battleMap = m_Persistents != null ? m_Persistents.battlePersistents.currentMapData : null;
            if (battleMap == null)
                battleMap = m_DefaultMapData;

            return battleMap != null ? battleMap.LoadMapData() : null;
        }

        private void BuildGround()
        {
            Mesh mesh = new Mesh();
            mesh.name = "Map_" + m_LoadedMapData.MapName;
            TG_GridHelper.BuildMapMesh(m_LoadedMapData, mesh, null);

            GetComponent<MeshFilter>().sharedMesh = mesh;
            GetComponent<MeshCollider>().sharedMesh = mesh;

            if (m_MapTextureDatabase != null && m_MapTextureDatabase.MapTextureDataList.Count > 0)
            {
                TG_MapTextureData textureData = m_MapTextureDatabase.GetDataByID(m_LoadedMapData.TextureID, true);
                GetComponent<MeshRenderer>().material.mainTexture = textureData.Texture;
            }
        }

        // Props come from the props bundle in StreamingAssets, loaded once and kept.
        private void SpawnProps()
        {
            if (m_LoadedMapData.PlacedPropDataList.Count == 0)
                return;

            TG_PropsDataLoader.LoadPropsData();
            SpawnPlacedObjects(m_LoadedMapData.PlacedPropDataList, m_PropsHolder, id =>
            {
                TG_SO_ModelData modelData = TG_PropsDataLoader.GetPropsSOByID(id);
                return modelData != null ? modelData.Prefab : null;
            });
        }

        // Buildings register themselves with their runtime sets when they wake.
        private void SpawnEntities()
        {
            if (m_AddEntityDatabase == null)
                return;

            SpawnPlacedObjects(m_LoadedMapData.PlacedEntityDataList, m_EntitiesHolder, id =>
            {
                TG_SO_AdditionalEntity entity = m_AddEntityDatabase.GetBuildingEntityByID(id);
                return entity != null ? entity.EntityPrefab : null;
            });
        }

        private void SpawnPlacedObjects(List<TG_PlacedObjectData> placedList, Transform holder, System.Func<string, GameObject> getPrefab)
        {
            if (holder == null)
                holder = transform;

            for (int i = 0; i < placedList.Count; i++)
            {
                TG_PlacedObjectData placedData = placedList[i];
                GameObject prefab = getPrefab(placedData.ObjectID);
                if (prefab == null)
                {
                    Debug.LogWarning("Map object not found: " + placedData.ObjectID);
                    continue;
                }

                Vector3 position = TG_GridHelper.GetPlacedObjectPosition(m_LoadedMapData, placedData.GridIndexes);
                Instantiate(prefab, position, placedData.GetRotation(), holder);
            }
        }
    }
}
