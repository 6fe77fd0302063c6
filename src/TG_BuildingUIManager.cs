/*
 * Binds the generic world object UI manager to buildings and their runtime set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_BuildingUIManager : TG_WorldObjectUIManager<TG_Building, TG_SO_BuildingRuntimeSets>
{

}
