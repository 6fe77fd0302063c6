/*
 * Lists additional entity assets and finds one by a linear scan that returns the first entity
 * whose AddEntityID equals the given ID, or null when none does.
 */
using System.Collections.Generic;
using Rensarex.FFT.LevelEditor;
using UnityEngine;

[CreateAssetMenu(fileName = "BuildingAddEntityDatabase", menuName = "Database/Building/Add Entity Database")]
public class TG_SO_BuildingAddEntityDatabase : ScriptableObject
{
    public string BuildingDataFolder;
    public List<TG_SO_AdditionalEntity> m_AdditionalEntityList;

    public TG_SO_AdditionalEntity GetBuildingEntityByID(string entityID)
    {
        foreach(TG_SO_AdditionalEntity additionalEntity in m_AdditionalEntityList)
        {
            if(additionalEntity.AddEntityID == entityID)
            {
                return additionalEntity;
            }
        }
        return null;
    }
}
