using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Spawns pooled land mines and picks their positions from a grid of ground hits around a midpoint.
/// </summary>
public class TG_LandMineManager : MyTools_GenericSingleton<TG_LandMineManager>
{
    [SerializeField] private Transform m_LandMineHolder;

    [SerializeField] private LayerMask m_GroundLayer;

    private TG_ObjectPoolerManager m_ObjectPoolerManager = new TG_ObjectPoolerManager();



    public void SpawnLandMine(TG_SO_LandMineData landMineData, Vector3 spawnPosition)
    {
        var landMinePrefab = landMineData.Prefab;

        var pooledLandMine = m_ObjectPoolerManager.GetPooledObject(landMinePrefab);

        if (pooledLandMine == null)
        {
            // An empty pool grows by five instances under the holder before retrying, so a spawn
            // never waits on pooled mines being returned.
            m_ObjectPoolerManager.PoolObject(landMinePrefab, m_LandMineHolder, 5);
            pooledLandMine = m_ObjectPoolerManager.GetPooledObject(landMinePrefab);
        }

        var landMineControl = pooledLandMine.GetComponent<TG_LandMineController>();
        landMineControl.Init(landMineData, spawnPosition);
    }

    public List<Vector3> GetRandomLandMinePos(Vector3 midPoint, float spawnAreaRadius, float landMineRadius, int landMineCount)
    {
        // Radius values are doubled into diameters; the grid then covers the spawn area's diameter,
        // centred on the midpoint.
        var possibleSpawnPoints = GetPossibleSpawnPoints(midPoint, spawnAreaRadius * 2, landMineRadius * 2);

        List<Vector3> randomizedSpawnPoints = new List<Vector3>();
        // The midpoint always takes the first mine, so a count of 1 yields just the midpoint; it
        // is removed once from the candidates by exact value, which matches a ground hit equal to
        // it or a cast that missed.
        randomizedSpawnPoints.Add(midPoint);
        possibleSpawnPoints.Remove(midPoint);

        for (int childNum = 1; childNum < landMineCount; childNum++)
        {
            // Each pick removes its point, so a count larger than the candidate list throws on an
            // empty range.
            var randomIndex = Random.Range(0, possibleSpawnPoints.Count);
            var randomSpawnPoint = possibleSpawnPoints[randomIndex];
            possibleSpawnPoints.RemoveAt(randomIndex);
            randomizedSpawnPoints.Add(randomSpawnPoint);
        }

        return randomizedSpawnPoints;
    }

    private List<Vector3> GetPossibleSpawnPoints(Vector3 midPoint, float spawnAreaDiameter, float landMineDiameter)
    {
        List<Vector3> finalPoints = new List<Vector3>();

        // Cells per axis, e.g. area diameter 10 and mine diameter 2 give 5, so 25 candidate
        // points.
        int numOfPlacePossible = Mathf.RoundToInt(spawnAreaDiameter / landMineDiameter);
        // Half a cell before the area's edge, so the candidates are the cells' centres.
        float startingPointX = midPoint.x - (spawnAreaDiameter + landMineDiameter) / 2;
        float startingPointZ = midPoint.z - (spawnAreaDiameter + landMineDiameter) / 2;

        for (int x = 1; x <= numOfPlacePossible; x++)
        {
            for (int z = 1; z <= numOfPlacePossible; z++)
            {
                RaycastHit _hit;
                // Casts straight down from height 100 to 0 on the ground layer; a miss (off the map's
                // edge) takes the midpoint instead, so every candidate lies where the mines were aimed.
                var point = Physics.Linecast(new Vector3(startingPointX + (landMineDiameter * x), 100, startingPointZ + (landMineDiameter * z)), new Vector3(startingPointX + (landMineDiameter * x), 0f, startingPointZ + (landMineDiameter * z)), out _hit, m_GroundLayer) ? _hit.point : midPoint;
                finalPoints.Add(point);
            }
        }

        return finalPoints;
    }
}
