/*
 * A relic condition that passes only while the active scene's name exactly matches the configured
 * name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
[CreateAssetMenu(fileName = "IsOnScene", menuName = "Data/Relic/Condition/IsOnScene")]
public class TG_SO_RC_IsOnScene : TG_SO_RelicCondition
{
    [SerializeField] string m_SceneName;

    public override bool IsConditionMeet()
    {
        return SceneManager.GetActiveScene().name == m_SceneName;
    }
}
