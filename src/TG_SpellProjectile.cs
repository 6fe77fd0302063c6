/*
 * Shows a spell as a falling projectile. Init places it above the target at a height scaled by
 * size and pushes it downward. On the first collision it turns off its collider. After 0.1 s it
 * spawns a scaled explosion at the stored target point, not at the impact point, and runs the
 * spell's activation; after 0.2 s it deactivates itself so the spell manager can reuse it. Unlike
 * the base effect, it does not use the activation delay.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class TG_SpellProjectile : TG_SpellVisualEffect
{
    [SerializeField] float m_StartHeight = 5;
    [SerializeField] float m_ProjectileSpeed = 100;

    [SerializeField] Rigidbody m_Rigidbody;
    [SerializeField] SphereCollider m_Collider;
    [SerializeField] GameObject m_ExplosionPrefab;

    float m_TempSizeMultiplier;
    Vector3 m_ExplosionSpawnPos;
    Action m_ActivateSpell;

    public override void Init(float size, Vector3 spawnPosition, Action activateSpell)
    {
        this.gameObject.SetActive(true);
        m_Collider.enabled = true;

        m_TempSizeMultiplier = size;

        m_ExplosionSpawnPos = spawnPosition;

        m_ActivateSpell = activateSpell;

        // Example: size 2 with the default start height of 5 spawns the projectile 10 units above
        // the target and applies a force of 2 × 100 = 200 downward.
        spawnPosition.y += size * m_StartHeight;
        this.transform.position = spawnPosition;

        m_ParticleAdjuster.AdjustSize(size * 0.75f);

        m_Rigidbody.AddForce(Vector3.down * size * m_ProjectileSpeed);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (this.gameObject.activeInHierarchy)
        {
            // Turning off the collider stops further contacts from scheduling a second explosion
            // and activation.
            m_Collider.enabled = false;

            DOVirtual.DelayedCall(0.1f, () =>
            {
                // Unity's null check skips the callback if the object has been destroyed during
                // the delay.
                if (this.gameObject)
                {
                    var explosionGameObject = Instantiate(m_ExplosionPrefab);
                    var explosionParticleAdjuster = explosionGameObject.GetComponent<TG_ParticleAdjuster>();

                    explosionGameObject.transform.position = m_ExplosionSpawnPos;
                    explosionParticleAdjuster.AdjustSize(m_TempSizeMultiplier);

                    m_ActivateSpell();
                }
            });


            DOVirtual.DelayedCall(0.2f, () =>
            {
                if (this.gameObject) this.gameObject.SetActive(false);
            });
        }
    }
}
