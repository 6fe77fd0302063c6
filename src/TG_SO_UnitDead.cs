/*
 * Plays a unit's death with DOTween: a shake, then a bouncing fall to one side, then darkened
 * renderers. Decaying must be called repeatedly with elapsed time to run down the timer that Dead
 * sets, and it hides the unit when the timer ends.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// This class represents the behavior of a unit when it dies. 
/// </summary>
[CreateAssetMenu(fileName = "UnitDeadCommon", menuName = "Unit/Dead/Common")]
public class TG_SO_UnitDead : TG_SO_Dead
{
    /// <summary>
    /// Executes actions when the specified object dies.
    /// </summary>
    /// <param name="damageable">The object that has died.</param>
    public override void Dead(TG_IDamageable damageable)
    {
        // The cast throws if the damageable is not a TG_Unit.
        TG_Unit unit = (TG_Unit)damageable;
        unit.DecayingTimeCounter = m_DecayingTime;

        unit.IgnoreCollisionsAndDisableRigidbody();

        // Shake
        unit.RendererContainerTransform.DOShakeRotation(0.5f, new Vector3(0f, 0f, 30f), 100, 90f, true).OnComplete(() => OnShakeComplete(unit)).stringId = "dead_shake";
    }

    public override void Decaying(TG_IDamageable damageable, float elapsedTime)
    {
        TG_Unit unit = (TG_Unit)damageable;
        unit.DecayingTimeCounter -= elapsedTime;
        // For example, a decaying time of 3 with 0.5 passed each call hides the unit on the sixth
        // call.
        if (unit.DecayingTimeCounter <= 0)
        {
            unit.gameObject.SetActive(false);
        }
    }

    private void OnShakeComplete(TG_Unit unit)
    {
        float random = UnityEngine.Random.Range(0f, 1f);
        // The unit falls left or right with equal odds, turning -90 or 90 degrees around Z.
        float offsetFallingDirection = 90 * (random < 0.5f ? -1 : 1);

        unit.RendererContainerTransform.DORotate(new Vector3(0f, 0f, offsetFallingDirection), 1f, RotateMode.Fast).SetEase(Ease.OutBounce).OnComplete(() => OnGround(unit)).stringId = "dead_rotation";
    }

    protected virtual void OnGround(TG_Unit unit)
    {
        // Done
        Renderer[] renderers = unit.RendererContainerTransform.GetComponentsInChildren<Renderer>();
        foreach (var item in renderers)
        {
            // Reading material gives each renderer its own material instance, so other objects
            // that share the material stay unchanged.
            item.material.color = new Color(0.25f, 0.25f, 0.25f, 1f);
        }
    }
}
