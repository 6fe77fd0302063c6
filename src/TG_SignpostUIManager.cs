/*
 * Applies the generic world-object UI manager to signposts and their runtime set.
 */
using UnityEngine;

public class TG_SignpostUIManager : TG_WorldObjectUIManager<TG_Signpost, TG_SO_SignpostRuntimeSets>
{
}
