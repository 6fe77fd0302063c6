/*
 * Picks a player or enemy squad prefab from the spawning building's type, then instantiates it
 * under the holder and places it at the spawn position. It then passes the squad data, building
 * and optional stat modifier lists to the squad's Init.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "SquadSpawner", menuName = "Function/SquadSpawner")]
public class TG_SO_SquadSpawner : ScriptableObject
{
    [Header("Squad & Unit")]
    [SerializeField]
    private GameObject m_PlayerSquadPrefab;

    [SerializeField]
    private GameObject m_EnemySquadPrefab;

    #region Custom Trait Def : SpawnSquad
    public void SpawnSquad(TG_SO_SquadData squadData, TG_Building building, Transform squadHolder, Vector3 spawnPosition, List<TG_Stat> increaseStatsMod = null, List<TG_Stat> multiplyStatsMod = null)
    {
        GameObject squadPrefab = null;
        // Any building type other than the two bases leaves squadPrefab null, so nothing is
        // spawned.
        switch (building.BuildingType)
        {
            case TG_BuildingType.PLAYER_BASE:
                squadPrefab = m_PlayerSquadPrefab;
                break;
            case TG_BuildingType.ENEMY_BASE:
                squadPrefab = m_EnemySquadPrefab;
                break;
        }

        if(squadPrefab)
        {
            // The final world position is assigned explicitly on the next lines.
            GameObject squadObject = Instantiate(squadPrefab, squadHolder, false);
            squadObject.name = building.BuildingType + " : " + squadData.CardName;
            squadObject.transform.position = new Vector3(spawnPosition.x, spawnPosition.y, spawnPosition.z);
            squadObject.GetComponent<TG_Squad>().Init(squadData, building, increaseStatsMod, multiplyStatsMod);
        }
    }
    #endregion
}
