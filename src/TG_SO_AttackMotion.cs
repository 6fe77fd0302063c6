using UnityEngine;

/// <summary>
/// How a projectile flies. This base flies straight at the target's position at the projectile's
/// speed (following the target when homing) and marks the target reached on arrival, which the
/// projectile resolves as a ground hit if nothing was struck on the way.
/// </summary>
[CreateAssetMenu(fileName = "AttackMotion_Straight", menuName = "Unit/Attack/Motion/Straight")]
public class TG_SO_AttackMotion : ScriptableObject
{
    /// <summary>
    /// Called by TG_Projectile.Init after its position is set.
    /// </summary>
    public virtual void StartMotion(TG_Projectile projectile)
    {
        projectile.OriginalPosition = projectile.GetPosition();
        projectile.RealVectorWithoutArc = projectile.OriginalPosition;
        projectile.TargetPosition = projectile.Target != null ? projectile.Target.GetPosition() : projectile.OriginalPosition;
        projectile.DistanceToTarget = Vector3.Distance(projectile.OriginalPosition, projectile.TargetPosition);
        projectile.IsTargetReached = false;
        FaceDirection(projectile, projectile.TargetPosition - projectile.OriginalPosition);
    }

    /// <summary>
    /// Called every frame until the target is reached.
    /// </summary>
    public virtual void UpdateMotion(TG_Projectile projectile)
    {
        // The projectile can call this once more in the frame it was pooled away.
        if (!projectile.IsInitialized)
        {
            return;
        }

        if (projectile.IsHoming && projectile.Target != null && !projectile.Target.IsDisabled(projectile.SpawnerAllegiance))
        {
            projectile.TargetPosition = projectile.Target.GetPosition();
        }

        Vector3 lastPosition = projectile.GetPosition();
        projectile.RealVectorWithoutArc = Vector3.MoveTowards(projectile.RealVectorWithoutArc, projectile.TargetPosition, projectile.Speed * Time.deltaTime);
        projectile.DistanceToTarget = Vector3.Distance(projectile.RealVectorWithoutArc, projectile.TargetPosition);
        projectile.transform.position = projectile.RealVectorWithoutArc + Vector3.up * GetHeightOffset(projectile);
        FaceDirection(projectile, projectile.GetPosition() - lastPosition);

        if (projectile.DistanceToTarget <= 0f)
        {
            projectile.IsTargetReached = true;
        }
    }

    /// <summary>
    /// Height above the straight line from the start to the target; none for a straight flight.
    /// </summary>
    protected virtual float GetHeightOffset(TG_Projectile projectile)
    {
        return 0f;
    }

    private void FaceDirection(TG_Projectile projectile, Vector3 direction)
    {
        if (direction.sqrMagnitude > 0.000001f)
        {
            projectile.transform.rotation = Quaternion.LookRotation(direction);
        }
    }
}
