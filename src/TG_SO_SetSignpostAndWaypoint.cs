/*
 * Obsolete action whose start, update and SetSignpost calls leave the controller unchanged;
 * detectionRange is a serialized setting.
 */
using UnityEngine;

[System.Obsolete]
public class TG_SO_SetSignpostAndWaypoint : TG_SO_StateAction
{
    [SerializeField]
    public float detectionRange;

    public override void StartAction(TG_StateController controller)
    {

    }

    public override void UpdateAction(TG_StateController controller)
    {

    }

    public void SetSignpost(TG_Unit unitController)
    {

    }
}
