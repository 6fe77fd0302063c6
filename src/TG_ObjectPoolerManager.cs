/*
 * Keeps one TG_ObjectPooler per name in two parallel lists, where poolNameList[i] names
 * poolContainerList[i]. Every lookup creates an empty pool on a miss, so querying an unknown name
 * registers it; that pool's count is 0, and GetPooledObject returns null until PoolObject is
 * called with a prefab of that name.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;


[System.Serializable]
public class TG_ObjectPoolerManager
{
    [SerializeField]
    [ReadOnly]
    List<string> poolNameList = new List<string>();
    [SerializeField]
    [ReadOnly]
    List<TG_ObjectPooler> poolContainerList = new List<TG_ObjectPooler>();

    #region usingobject
    public TG_ObjectPooler GetObjectPooler(GameObject obj)
    {
        TG_ObjectPooler objPooler = null;

        // Keyed by the object's name, so a prefab and its pooled instances, which are renamed to
        // match, reach the same pool.
        int indexLook = poolNameList.IndexOf(obj.name);

        if (indexLook >= 0)
        {
            objPooler = poolContainerList[indexLook];
        }
        else
        {
            objPooler = new TG_ObjectPooler();
            poolNameList.Add(obj.name);
            poolContainerList.Add(objPooler);
        }

        return objPooler;
    }

    public TG_ObjectPooler GetObjectPooler(string poolName)
    {
        TG_ObjectPooler objPooler = null;

        int indexLook = poolNameList.IndexOf(poolName);

        if (indexLook >= 0)
        {
            objPooler = poolContainerList[indexLook];
        }
        else
        {
            objPooler = new TG_ObjectPooler();
            poolNameList.Add(poolName);
            poolContainerList.Add(objPooler);
        }

        return objPooler;
    }

    public void PoolObject(GameObject obj, Transform parent, int amount)
    {
        // The pool is found by the prefab's name and then filled with copies of that prefab under
        // parent.
        GetObjectPooler(obj).PoolObject(obj, parent, amount);
    }


    public GameObject GetPooledObject(GameObject obj)
    {
        return GetObjectPooler(obj).GetPooledObject();
    }

    public GameObject GetPooledObject(string poolName)
    {
        return GetObjectPooler(poolName).GetPooledObject();
    }

    public int GetPoolCount(GameObject obj)
    {
        return GetObjectPooler(obj).GetPoolCount();
    }

    public int GetPoolCount(string poolName)
    {
        return GetObjectPooler(poolName).GetPoolCount();
    }
    #endregion
}
