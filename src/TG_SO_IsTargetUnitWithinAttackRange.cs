/*
 * Tests whether a unit's or building's temporary targeted unit is within attack range and, for
 * projectile attacks, whether raycasts along the shot's path give the required hits. The range
 * check is a straight 3D distance with the boundary included. For a parabolic projectile the path
 * is approximated by two legs through a peak raised by the projectile's arc height above the
 * midpoint; any other motion uses one ray straight at the target. The base class then compares the
 * result with its configured value.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetUnitWithinAttackRange", menuName = "BehaviorTree/Unit/Condition/IsTargetUnitWithinAttackRange")]
public class TG_SO_IsTargetUnitWithinAttackRange : TG_SO_IsTargetWithinAttackRange
{
    /// <summary>
    /// Branches on the controller's exact runtime type, so subclasses of TG_Unit or TG_Building
    /// fall through to the final false.
    /// </summary>
    protected override bool IsTargetWithinAttackRange(TG_StateController controller)
    {
        if(controller.GetType() == typeof(TG_Unit))
        {
            TG_Unit unit = (TG_Unit)controller;
            // Unity's implicit bool conversion is false both for null and for a destroyed target
            // object.
            if(unit.TempTargetedUnit)
            {
                float attackRange = unit.GetAttackRange();
                if (Vector3.Distance(unit.GetPosition(), unit.TempTargetedUnit.GetPosition()) <= attackRange)
                {
                    // Only an attack behavior whose exact type is TG_SO_UnitAttackRanged gets a
                    // line-of-sight test; any other unit attack within range returns true at once.
                    if(unit.GetAttackBehavior().GetType() == typeof(TG_SO_UnitAttackRanged))
                    {
                        TG_SO_UnitAttackRanged attackBehavior = (TG_SO_UnitAttackRanged)unit.GetAttackBehavior();
                        if (attackBehavior.ProjectileMotion.GetType() == typeof(TG_SO_AttackMotion_RangedParabolic))
                        {
                            float arcHeight = attackBehavior.ProjectilePrefab.GetComponent<TG_Projectile>().ArcHeight;
                            // Worked example: unit at (0,0,0), target at (10,0,0) and arc height 4
                            // give a peak at (5,4,0), a first leg about 6.4 long, then a second
                            // leg from the peak down toward the target.
                            Vector3 parabolicMiddle = (unit.GetPosition() + unit.TempTargetedUnit.GetPosition()) * 0.5f;
                            parabolicMiddle.y += arcHeight;

                            Vector3 dirToMiddle = parabolicMiddle - unit.GetPosition();
                            float dist_to_middle = dirToMiddle.magnitude;
                            Vector3 normalizedDirToMiddle = dirToMiddle / dist_to_middle;

                            // The debug ray is one unit long because the direction is normalized,
                            // and it only shows in the Scene view without affecting the result.
                            Debug.DrawRay(unit.GetPosition(), normalizedDirToMiddle, Color.blue);

                            // A leg counts as blocked when the ray hits a collider before the peak,
                            // so a false return here means something lies between the unit and the peak.
                            if (Physics.Raycast(unit.GetPosition(), normalizedDirToMiddle, dist_to_middle))
                            {
                                return false;
                            }

                            // The second leg runs from the peak down to the target, and it must
                            // register a hit for the result to be true.
                            Vector3 dirFromMiddle = unit.TempTargetedUnit.GetPosition() - parabolicMiddle;
                            dist_to_middle = dirFromMiddle.magnitude;
                            Vector3 normalizedDirFromMiddle = dirFromMiddle / dist_to_middle;

                            Debug.DrawRay(parabolicMiddle, normalizedDirFromMiddle, Color.blue);

                            // This ray has no length limit, so a hit on any collider along the
                            // line, even beyond the target, makes the leg pass.
                            if (!Physics.Raycast(parabolicMiddle, normalizedDirFromMiddle))
                            {
                                return false;
                            }
                            return true;
                        }
                        else
                        {
                            // A non-parabolic projectile needs one unlimited ray toward the target
                            // to hit some collider; the hit object is not compared with the
                            // target.
                            Vector3 dir = unit.TempTargetedUnit.GetPosition() - unit.GetPosition();
                            float targetDistance = dir.magnitude;
                            Vector3 dirToTarget = dir / targetDistance;

                            Debug.DrawRay(unit.GetPosition(), dirToTarget, Color.blue);

                            if (!Physics.Raycast(unit.GetPosition(), dirToTarget))
                            {
                                return false;
                            }
                            return true;
                        }
                    }
                    return true;
                }
                // Out of range returns false without casting any ray.
                return false;
            }
            return false;
        }
        else if(controller.GetType() == typeof(TG_Building))
        {
            TG_Building unit = (TG_Building)controller;
            if (unit.TempTargetedUnit)
            {
                float attackRange = unit.GetAttackRange();
                if (Vector3.Distance(unit.GetPosition(), unit.TempTargetedUnit.GetPosition()) <= attackRange)
                {
                    // A building's attack behavior is cast straight to TG_SO_BuildingAttack, so a
                    // building in range always goes through one of the projectile path tests
                    // below, which mirror the unit's.
                    TG_SO_BuildingAttack attackBehavior = (TG_SO_BuildingAttack)unit.GetAttackBehavior();
                    if (attackBehavior.ProjectileMotion.GetType() == typeof(TG_SO_AttackMotion_RangedParabolic))
                    {
                        float arcHeight = attackBehavior.ProjectilePrefab.GetComponent<TG_Projectile>().ArcHeight;
                        Vector3 parabolicMiddle = (unit.GetPosition() + unit.TempTargetedUnit.GetPosition()) * 0.5f;
                        parabolicMiddle.y += arcHeight;

                        Vector3 dirToMiddle = parabolicMiddle - unit.GetPosition();
                        float dist_to_middle = dirToMiddle.magnitude;
                        Vector3 normalizedDirToMiddle = dirToMiddle / dist_to_middle;

                        Debug.DrawRay(unit.GetPosition(), normalizedDirToMiddle, Color.blue);

                        // As for units, the first leg is limited to the distance to the peak while
                        // the second leg from the peak has no limit.
                        if (Physics.Raycast(unit.GetPosition(), normalizedDirToMiddle, dist_to_middle))
                        {
                            return false;
                        }

                        Vector3 dirFromMiddle = unit.TempTargetedUnit.GetPosition() - parabolicMiddle;
                        dist_to_middle = dirFromMiddle.magnitude;
                        Vector3 normalizedDirFromMiddle = dirFromMiddle / dist_to_middle;

                        Debug.DrawRay(parabolicMiddle, normalizedDirFromMiddle, Color.blue);

                        if (!Physics.Raycast(parabolicMiddle, normalizedDirFromMiddle))
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        Vector3 dir = unit.TempTargetedUnit.GetPosition() - unit.GetPosition();
                        float targetDistance = dir.magnitude;
                        Vector3 dirToTarget = dir / targetDistance;

                        Debug.DrawRay(unit.GetPosition(), dirToTarget, Color.blue);

                        if (!Physics.Raycast(unit.GetPosition(), dirToTarget))
                        {
                            return false;
                        }
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
        return false;
    }
}
