/*
 * Generic ScriptableObject list that scene objects register into and that other code queries; adds
 * and removes ignore duplicates and absent entries.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class TG_SO_RuntimeSets<T> : ScriptableObject
{
    [SerializeField] protected List<T> m_EntityList = new List<T>();
    public void Reset()
    {
        m_EntityList.Clear();
    }
    /// <summary>
    /// OnEnable and OnDisable both swap in an empty list, so entries never carry over when the
    /// asset is reloaded or disabled.
    /// </summary>
    private void OnDisable()
    {
        m_EntityList = new List<T>();
    }

    private void OnEnable()
    {
        m_EntityList = new List<T>();
    }

    /// <summary>
    /// Reports 0 rather than throwing when the list is null.
    /// </summary>
    public int Count => m_EntityList != null ? m_EntityList.Count : 0;

    public void Add(T entity)
    {
        if (!m_EntityList.Contains(entity))
        {
            m_EntityList.Add(entity);
        }
    }
    
    public void Remove(T entity)
    {
        if (m_EntityList.Contains(entity))
        {
            m_EntityList.Remove(entity);
        }
    }

    public void Clear()
    {
        m_EntityList.Clear();
    }

    public T GetObject(int index)
    {
        return m_EntityList[index];
    }

    public bool Containts(T entity)
    {
        return m_EntityList.Contains(entity);
    }
}
