/*
 * Base for land-mine effects: each subclass acts on units around the given position within the
 * radius passed by the land-mine data.
 */
using UnityEngine;

public abstract class TG_SO_LandMineEffect : ScriptableObject
{
    public abstract void InvokeEffect(Vector3 minePos,float radius);
}
