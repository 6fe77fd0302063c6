/*
 * Condition for buildings that holds when IsDisabled matches m_Value, so one asset can test either
 * disabled or enabled; the controller must be a TG_Building.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsBuildingDisabled", menuName = "BehaviorTree/Building/Condition/IsBuildingDisabled")]
public class TG_SO_IsBuildingDisabled : TG_SO_Condition
{
    [SerializeField] private bool m_Value;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Building building = (TG_Building)controller;

        if (building.IsDisabled() != m_Value)
        {
            return false;
        }

        return true;

    }
}
