/*
 * Marked obsolete. On entering the state, gives a unit that has no next signpost the signpost
 * nearest its transform position from the serialized runtime set, and leaves an existing next
 * signpost alone.
 */
using UnityEngine;

[System.Obsolete]
public class TG_SO_FindNearestSignpost : TG_SO_StateAction
{
    /// <summary>
    /// Signpost runtime set to search; it must be assigned on the asset, or the lookup throws when
    /// a unit has no signpost.
    /// </summary>
    [SerializeField]
    private TG_SO_SignpostRuntimeSets m_SignpostRuntimeSets = default;

    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        if (unitController.NextSignpost == null)
        {
            unitController.NextSignpost = GetNearestSignpost(controller);
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {
    }

    private TG_Signpost GetNearestSignpost(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        return m_SignpostRuntimeSets.GetNearestSignpost(unitController.MyTransform.position);
    }
}
