/*
 * State action that, once on entering the state, asks the player base manager singleton to draw
 * the initial cards; updates do nothing.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "DrawStarterCards", menuName = "BehaviorTree/BattleManager/Action/DrawStarterCards")]
public class TG_SO_DrawStarterCards : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_PlayerBaseManager.Instance.DrawsInitialCards();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
