using UnityEngine;

/// <summary>
/// Lobs the projectile in an arc that lands at its target's position: the flight along the straight
/// line is raised by a parabola that peaks at ArcHeight halfway, and is back at zero on arrival.
/// </summary>
[CreateAssetMenu(fileName = "AttackMotion_RangedParabolic", menuName = "Unit/Attack/Motion/RangedParabolic")]
public class TG_SO_AttackMotion_RangedParabolic : TG_SO_AttackMotion
{
    [SerializeField] private float m_ArcHeight = 2f;

    public override void StartMotion(TG_Projectile projectile)
    {
        base.StartMotion(projectile);
        // Set on every launch, because a pooled projectile's arc height is cleared after each flight.
        projectile.ArcHeight = m_ArcHeight;
    }

    /// <summary>
    /// 4 * h * t * (1 - t) with t the part of the way covered; a homing target that moves changes
    /// the remaining way, so t is measured on the way as it stands.
    /// </summary>
    protected override float GetHeightOffset(TG_Projectile projectile)
    {
        float travelled = Vector3.Distance(projectile.OriginalPosition, projectile.RealVectorWithoutArc);
        float total = travelled + projectile.DistanceToTarget;
        float t = total > 0f ? travelled / total : 1f;
        return 4f * projectile.ArcHeight * t * (1f - t);
    }
}
