/*
 * Sizes a magic circle's particles to match a spell radius by passing the diameter to its particle
 * adjuster.
 */
using UnityEngine;

public class TG_MagicCircle : MonoBehaviour
{
    [SerializeField] string m_ID;
    [SerializeField] TG_ParticleAdjuster m_ParticleAdjuster;

    public string ID { get { return m_ID; } }

    public void Init(float radius)
    {
        m_ParticleAdjuster.AdjustSize(radius * 2);
    }
}
