/*
 * Condition on the battle scene manager that holds whenever its isometric camera reports no
 * cinematic camera playing; the controller must be that manager.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsCinematicCameraCompleted", menuName = "BehaviorTree/BattleManager/Condition/IsCinematicCameraCompleted")]
public class TG_SO_IsCinematicCameraCompleted : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        return !battleSceneManager.IsometricCamera.IsCinematicCameraPlaying;
    }
}
