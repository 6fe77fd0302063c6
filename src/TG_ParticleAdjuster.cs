/*
 * Scales particle visuals uniformly by one factor, applying it to the assigned particle parent or,
 * if none is set, to this object's own transform.
 */
using UnityEngine;

public class TG_ParticleAdjuster : MonoBehaviour
{
    [SerializeField] ParticleSystem m_ParticleParent;

    public void AdjustSize(float size)
    {
        if (m_ParticleParent)
        {
            m_ParticleParent.transform.localScale = Vector3.one * size;
        }
        else
        {
            this.transform.localScale = Vector3.one * size;
        }
    }
}
