/*
 * Lists model data assets and finds one by an index loop that returns the first entry whose ID
 * equals the given ID, or null when none matches.
 */
using System.Collections.Generic;
using Rensarex.FFT.LevelEditor;
using UnityEngine;

[CreateAssetMenu(fileName = "ModelDataDatabase", menuName = "Database/Building/Model Data Database")]
public class TG_SO_ModelDataDatabase : ScriptableObject
{
    public string ModelDataFolder;
    public List<TG_SO_ModelData> m_ModelDataList;


    public TG_SO_ModelData GetModelSOByID(string id)
    {
        for (int i=0; i < m_ModelDataList.Count; i++)
        {
            if(m_ModelDataList[i].ID == id)
            {
                return m_ModelDataList[i];
            }
        }
        return null;
    }
}
