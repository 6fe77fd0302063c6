/*
 * On entering the state, gathers the map's middle position, the player base, the enemy base and
 * all enemy villages. It hands them to the isometric camera's battle start cinematic. The
 * controller must be the battle scene manager.
 */
using System.Collections.Generic;
using Rensarex.FFT;
using Rensarex.FFT.IsometricCamera;

using UnityEngine;

[CreateAssetMenu(fileName = "PlayBattleStartCamera", menuName = "BehaviorTree/BattleManager/Action/PlayBattleStartCamera")]
public class TG_SO_PlayCinematicCamera : TG_SO_StateAction
{
    [SerializeField] private TG_SO_BuildingRuntimeSets m_PlayerBuildingRuntimeSets;
    [SerializeField] private TG_SO_BuildingRuntimeSets m_EnemyBuildingRuntimeSets;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;
        TG_IsometricCamera isometricCamera = battleSceneManager.IsometricCamera;

        Vector3 midPos = battleSceneManager.MapManager.GetMidPos();
        // Only the first building of each base type is used, and each runtime set must hold at
        // least one, since the list is indexed at zero.
        TG_Building playerBase = m_PlayerBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.PLAYER_BASE)[0];
        TG_Building enemyBase = m_EnemyBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.ENEMY_BASE)[0];
        List<TG_Building> enemyVillages = m_EnemyBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.VILLAGE);

        isometricCamera.PlayCinematicCamera_BattleStart(midPos, playerBase, enemyBase,enemyVillages);
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
