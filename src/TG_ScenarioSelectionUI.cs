/*
 * Scenario picker panel. Start wires each control's click sound first and its action second. Init
 * loads every scenario ID from the database, resets to the first and shows it. The previous and
 * next buttons step through the IDs with wraparound and redisplay the title and description in the
 * current settings language. A seed can be typed or randomized into the input field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TG_ScenarioSelectionUI : MonoBehaviour
{
    [Header("Scenario Database")]
    [SerializeField] private TG_SO_ScenarioDatabase scenarioDatabase;
    
    [Space(5)]
    [Header("Setting Ref")]
    public TG_SO_Settings SO_Settings;
    
    [Space(5)]
    [Header("Scenario Selection UI")]
    [SerializeField] private Text scenarioNameText;
    [SerializeField] private Text scenarioDescText;
    [SerializeField] private Image scenarioImage;
    
    [SerializeField] private Button prevScenarioButton;
    [SerializeField] private Button nextScenarioButton;

    [Space(5)]
    [Header("Seed Input")]
    public Button randomizeSeedButton;
    public InputField seedInputField;
    
    [Space(5)]
    [Header("Tutorial Toggle")]
    public GameObject tutorialTogglePanel;
    public Toggle tutorialToggle;
    
    /// <summary>
    /// Null until LoadScenarioIDs runs, so Init must come before the previous and next buttons are
    /// used.
    /// </summary>
    private List<string> m_ScenarioIDList;
    private int chosenScenarioIndex;
    
    public TG_Scenario currentSelectedScenario;
    
    private void Start()
    {
        prevScenarioButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        nextScenarioButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        randomizeSeedButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        // onValueChanged passes a bool, so the parameterless sound call is wrapped in a delegate.
        tutorialToggle.onValueChanged.AddListener(delegate
        {
            MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton();
        });
        
        prevScenarioButton.onClick.AddListener(OnClickPrevScenarioButton);
        nextScenarioButton.onClick.AddListener(OnClickNextScenarioButton);
        randomizeSeedButton.onClick.AddListener(RandomizeSeed);
    }

    public void Init()
    {
        LoadScenarioIDs();
        chosenScenarioIndex = 0;
        // Indexes entry 0, so the database must return at least one ID.
        AssignScenario(m_ScenarioIDList[chosenScenarioIndex]);
    }

    public void OnClickNextScenarioButton()
    {
        if (m_ScenarioIDList.Count > 0)
        {
            chosenScenarioIndex++;
            // Wraps forward: with 3 IDs, index 2 becomes 3 and resets to 0.
            if (chosenScenarioIndex >= m_ScenarioIDList.Count)
            {
                chosenScenarioIndex = 0;
            }

            AssignScenario(m_ScenarioIDList[chosenScenarioIndex]);
        }
        else
        {
            Debug.LogError("NO SCENARIO LOADED!");
        }
    }

    public void OnClickPrevScenarioButton()
    {
        if (m_ScenarioIDList.Count > 0)
        {
            chosenScenarioIndex--;
            // Wraps backward: with 3 IDs, index 0 becomes -1 and resets to 2.
            if (chosenScenarioIndex < 0)
            {
                chosenScenarioIndex = m_ScenarioIDList.Count - 1;
            }

            AssignScenario(m_ScenarioIDList[chosenScenarioIndex]);
        }
        else
        {
            Debug.LogError("NO SCENARIO LOADED!");
        }
    }

    public void LoadScenarioIDs()
    {
        m_ScenarioIDList = scenarioDatabase.GetAllScenarioID();
    }

    public void AssignScenario(string scenarioID)
    {
        currentSelectedScenario = scenarioDatabase.GetScenarioFromPool_All(scenarioID);
        // The text is fetched from the scenario by the current language code, e.g. "de".
        scenarioNameText.text = currentSelectedScenario.title.GetContent(SO_Settings.m_CurrentLanguage._LangCode);
        scenarioDescText.text = currentSelectedScenario.desc.GetContent(SO_Settings.m_CurrentLanguage._LangCode);
    }

    public void RandomizeSeed()
    {
        // The int overload excludes the upper bound, so seeds range from 0 to 99999.
        int randomSeed = UnityEngine.Random.Range(0, 100000);
        seedInputField.text = randomSeed.ToString();
    }
    
    
}
