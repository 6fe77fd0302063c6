/*
 * Shared runtime set of land mine controllers, with only the base set behavior.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_LandMineRuntimeSets", menuName = "RuntimeSets/LandMine")]
public class TG_SO_LandMineRuntimeSets : TG_SO_RuntimeSets<TG_LandMineController>
{
}
