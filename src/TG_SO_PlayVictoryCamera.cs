/*
 * On entering the state, plays the isometric camera's victory cinematic aimed at the enemy base
 * taken from the enemy building runtime set.
 */
using Rensarex.FFT;
using Rensarex.FFT.IsometricCamera;

using UnityEngine;

[CreateAssetMenu(fileName = "PlayVictoryCamera", menuName = "BehaviorTree/BattleManager/Action/PlayVictoryCamera")]
public class TG_SO_PlayVictoryCamera : TG_SO_StateAction
{
    [SerializeField] private TG_SO_BuildingRuntimeSets m_EnemyBuildingRuntimeSets;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;
        TG_IsometricCamera isometricCamera = battleSceneManager.IsometricCamera;

        // The first enemy base in the set is used, so the set must hold at least one.
        TG_Building enemyBase = m_EnemyBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.ENEMY_BASE)[0];
        isometricCamera.PlayCinematicCamera_BattleVictorious(enemyBase);
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
