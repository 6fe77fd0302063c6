/*
 * Condition that holds when the stored battle persistents' tutorial flag equals m_Value; with the
 * default m_Value of true, it holds when the battle shows a tutorial.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IsBattleHaveTutorial", menuName = "BehaviorTree/BattleManager/Condition/IsBattleHaveTutorial")]
public class TG_SO_IsBattleHaveTutorial : TG_SO_Condition
{
    [SerializeField] private TG_SO_Persistents m_Persistents;
    [SerializeField] private bool m_Value = true;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        if (m_Persistents.battlePersistents.m_ShowTutorialInBattle != m_Value)
        {
            return false;
        }
        return true;
    }
}
