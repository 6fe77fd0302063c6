/*
 * A growable pool of inactive copies of one prefab. PoolObject fills it with disabled instances
 * and remembers the prefab, and GetPooledObject hands out the first inactive one, adding a copy
 * when all are busy. Callers take an object by activating it and return it by deactivating it.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

[System.Serializable]
public class TG_ObjectPooler
{
    [SerializeField]
    [ReadOnly]
    private List<GameObject> m_PooledObject = new List<GameObject>();

    private string m_PoolName;

    private GameObject m_Prefab;

    private Transform m_Parent;
    public string PoolName
    {
        get { return m_PoolName; }
        set { m_PoolName = value; }
    }

    const int defPoolAmount = 10;

    public void PoolObject(GameObject prefab, Transform parent, int poolAmount = defPoolAmount)
    {
        for (int i = 0; i < poolAmount; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab, parent);
            obj.SetActive(false);
            // Overwriting the name drops Unity's "(Clone)" suffix, so instances share the prefab's
            // name, which the pool manager uses as its key.
            obj.name = prefab.name;
            m_PooledObject.Add(obj);
        }
        m_Prefab = prefab;
        m_Parent = parent;
    }
    public void PoolObject(GameObject prefab, Vector3 position, Quaternion rotation, int poolAmount = defPoolAmount)
    {
        for (int i = 0; i < poolAmount; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab, position, rotation);
            obj.SetActive(false);
            obj.name = prefab.name;
            m_PooledObject.Add(obj);
        }
        // m_Parent is left as it was, so later growth of a pool filled only this way spawns copies
        // at the origin without a parent.
        m_Prefab = prefab;
    }

    public GameObject GetPooledObject()
    {
        GameObject unactiveObj = null;

        for (int i = 0; i < m_PooledObject.Count; i++)
        {
            if (m_PooledObject[i].activeSelf == false)
            {
                unactiveObj = m_PooledObject[i];
                return unactiveObj;
            }
        }

        // With no prefab recorded this returns null; otherwise it grows the pool by one and
        // recurses, and the recursion finds the new inactive copy.
        if (unactiveObj == null && m_Prefab != null)
        {
            if (m_Parent != null)
            {
                PoolObject(m_Prefab, m_Parent, 1);
            }
            else
            {
                PoolObject(m_Prefab, Vector3.zero, Quaternion.identity, 1);
            }
            return GetPooledObject();
        }
        else
        {
            return null;
        }
    }

    public int GetPoolCount()
    {
        return m_PooledObject.Count;
    }
}
