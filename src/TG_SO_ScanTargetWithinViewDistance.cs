/*
 * Base for scan actions. Each update it checks whether the controller is exactly a TG_Unit or a
 * TG_Building and calls the matching SaveNearestTarget overload. Subclasses implement that
 * overload by finding the nearest target and storing it on the controller; start does nothing.
 */
using UnityEngine;

public abstract class TG_SO_ScanTargetWithinViewDistance : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
    }

    public override void UpdateAction(TG_StateController controller)
    {
        if (controller.GetType() == typeof(TG_Unit))
        {
            TG_Unit unitController = (TG_Unit)controller;
            SaveNearestTarget(unitController);
        }

        if (controller.GetType() == typeof(TG_Building))
        {
            TG_Building buildingController = (TG_Building)controller;
            SaveNearestTarget(buildingController);
        }
    }

    /// <summary>
    /// Overloads are chosen at compile time by the cast type in UpdateAction, so each subclass must
    /// handle both unit and building controllers.
    /// </summary>
    protected abstract void SaveNearestTarget(TG_Unit unitController);
    protected abstract void SaveNearestTarget(TG_Building buildingController);
    protected abstract TG_ITargetable GetNearestTargetWithinViewDistance(TG_Unit unitController);
    protected abstract TG_ITargetable GetNearestTargetWithinViewDistance(TG_Building buildingController);

}
