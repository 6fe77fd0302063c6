/*
 * Lists boss data assets and finds one by a linear scan that returns the first boss whose BossID
 * equals the given ID, or null when none matches.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_BossDatabase", menuName = "Data/Boss Database")]
public class TG_SO_BossDatabase : ScriptableObject
{
    [SerializeField]
    private List<TG_SO_Boss> m_BossList;

    public List<TG_SO_Boss> BossList { get => m_BossList; set => m_BossList = value; }

    public TG_SO_Boss GetBossDataByID(string id)
    {
        foreach(TG_SO_Boss bossData in m_BossList)
        {
            if(bossData.BossID == id)
            {
                return bossData;
            }
        }
        return null;
    }

}
