using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_ScenarioDataContainer", menuName = "Persistents/Scenario", order = 0)]
public class TG_ScenarioDataContainer : ScriptableObject
{
    public TG_Scenario scenarioData;

    /// <summary>
    /// Assigns a new scenario to the current one.
    /// </summary>
    /// <param name="newScenario">The new scenario to assign.</param>
    public void AssignScenario(TG_Scenario newScenario)
    {
        scenarioData = newScenario;
    }

    /// Resets the current scenario.
    public void Reset()
    {
        scenarioData = null;
    }
}
