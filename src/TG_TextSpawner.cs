/*
 * Spawns floating text popups: Awake has the pooler prepare five prefab copies under the holder,
 * and each spawn takes a pooled object and starts its TG_FloatingText with the given string.
 */
using UnityEngine;

public class TG_TextSpawner : MonoBehaviour
{
    [SerializeField]
    private Transform m_TextHolder;

    [SerializeField]
    private GameObject m_TextPrefab;

    private TG_ObjectPooler m_TextPooler = new TG_ObjectPooler();

    private void Awake()
    {
        m_TextPooler.PoolObject(m_TextPrefab, m_TextHolder, 5);
    }

    public void SpawnText(string content)
    {
        GameObject go = m_TextPooler.GetPooledObject();
        go.GetComponent<TG_FloatingText>().Init(content);
    }
}
