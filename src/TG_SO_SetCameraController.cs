/*
 * On entering the state, passes m_Value to SetCameraControl on the battle scene manager's
 * isometric camera controller, so one asset either enables or disables camera control.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "SetCameraController", menuName = "BehaviorTree/BattleManager/Action/SetCameraController")]
public class TG_SO_SetCameraController : TG_SO_StateAction
{
    [SerializeField] private bool m_Value;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.IsometricCameraController.SetCameraControl(m_Value);
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
