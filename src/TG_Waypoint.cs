/*
 * A waypoint marker that can be used as a target. It reports its own position and zero hitbox
 * height, and it is never disabled for any allegiance.
 */
using Rensarex.FFT.LevelEditor;
using UnityEngine;

public class TG_Waypoint : MonoBehaviour, TG_ITargetable
{
    public int waypointIndex;

    public Transform GetTransform() { return this.transform; }
    public Vector3 GetPosition() { return this.transform.position; }
    public float GetHitboxHeight() { return 0; }
    public bool IsDisabled(TG_Allegiance attackerAllegiance) { return false; }
}
