/*
 * On entering the state, passes m_CanGenerateGold to the battle scene manager's
 * SetBuildingManaGenerator, switching that setting on or off in one step.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "SetBuildingsGoldGenerator ", menuName = "BehaviorTree/BattleManager/Action/SetBuildingsGoldGenerator ")]
public class TG_SO_SetBuildingGoldGenerator : TG_SO_StateAction
{
    [SerializeField] private bool m_CanGenerateGold;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.SetBuildingManaGenerator(m_CanGenerateGold);
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
