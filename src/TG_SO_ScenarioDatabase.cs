/*
 * Holds the list of scenarios in one asset, adding new ones only when their scenario_id is not
 * already present and looking them up by ID with a linear scan.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ScenarioDatabase", menuName = "Database/ScenarioDatabase")]
public class TG_SO_ScenarioDatabase : ScriptableObject
{
    public void ClearDatabase()
    {
        //Delete all passages
        scenarioList.Clear();
    }

    /// <summary>
    /// A duplicate ID is logged and ignored, so the first scenario added with an ID keeps it.
    /// </summary>
    public void AddNewScenario(TG_Scenario newScenario)
    {
        foreach(TG_Scenario scenario in scenarioList)
        {
            if(scenario.scenario_id == newScenario.scenario_id)
            {
                Debug.Log("Conflicting ID in scenario!");
                return;
            }
        }
        scenarioList.Add(newScenario);
    }

    public TG_Scenario GetScenarioFromPool_All(string id)
    {
        foreach (TG_Scenario scenario in scenarioList)
        {
            if (scenario.scenario_id == id)
            {
                return scenario;
            }
        }
        return null;
    }

    public List<TG_Scenario> scenarioList = new List<TG_Scenario>();

    /// <summary>
    /// Returns a new list in stored order, so changing it does not alter scenarioList.
    /// </summary>
    public List<string> GetAllScenarioID()
    {
        List<string> outputList = new List<string>();
        foreach(TG_Scenario scenario in scenarioList)
        {
            outputList.Add(scenario.scenario_id);
        }

        return outputList;
    }
}
