/*
 * Condition that holds when the battle scene manager's pause UI reports itself closed; it casts
 * the controller to that manager.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsPauseUIClosed", menuName = "BehaviorTree/BattleManager/Condition/IsPauseUIClosed")]
public class TG_SO_IsPauseUIClosed : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        return battleSceneManager.BattlePauseUI.IsPauseUIClosed;
    }
}
