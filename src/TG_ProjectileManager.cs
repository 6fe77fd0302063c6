/*
 * Pools each projectile prefab from the database at startup, ten instances each under this object,
 * and hands out a pooled instance for a given prefab on request.
 */
using UnityEngine;
using System.Collections.Generic;

public class TG_ProjectileManager : MyTools_GenericSingleton<TG_ProjectileManager>
{
	public List<GameObject> projectileList = new List<GameObject>();
	[SerializeField] private TG_ObjectPoolerManager objectPooler = new TG_ObjectPoolerManager();
	public TG_SO_ProjectileDatabase projectileDatabase;

	public override void Awake()
	{
		base.Awake();
		
		Init(projectileDatabase.m_ProjectileList);
	}

	public void Init(List<GameObject> projectileList)
	{
		foreach (GameObject projectile in projectileList)
		{
			objectPooler.PoolObject(projectile, transform, 10);
		}
	}

	public GameObject GetPooledProjectile(GameObject projectilePrefab)
	{
		return objectPooler.GetPooledObject(projectilePrefab);
	}
}
