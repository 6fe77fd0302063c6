/*
 * Fills an icon pool from the prefab under the holder in Awake and hands out pooled objects as
 * TG_BuffIcon, so GetPooledBuffIcon needs Awake to have run first.
 */
using UnityEngine;

public class TG_BuffUIManager : MonoBehaviour
{
    [Header("Buff Icon")]
    [SerializeField]
    [Sirenix.OdinInspector.AssetsOnly]
    private GameObject m_BuffIconPrefab;
    [SerializeField]
    private Transform m_BuffIconHolder;

    private TG_ObjectPooler m_BuffIconPooler = new TG_ObjectPooler();

    private void Awake()
    {
        m_BuffIconPooler.PoolObject(m_BuffIconPrefab, m_BuffIconHolder);
    }

    public TG_BuffIcon GetPooledBuffIcon()
    {
        return m_BuffIconPooler.GetPooledObject().GetComponent<TG_BuffIcon>();
    }
}
