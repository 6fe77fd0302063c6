/*
 * Scrolls a credits list upward in a loop. Opening it fills one name group per credit entry inside
 * the content container, waits a frame, then clones the container once so that two panels exist,
 * placed 2.3 panel heights apart. While rolling is on, Update moves both panels up each frame.
 * Once a panel rises past twice the panel height, Update puts it back below the other one. A left
 * mouse press anywhere pauses or resumes the scroll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Sirenix.OdinInspector;

// HOW TO USE
/*
1. drag this script to background 
2. input the parameter
3. call the public function in the button
*/

public class TG_CreditUI : MonoBehaviour
{
    [SerializeField]
    private List<TG_CreditData> m_CreditDataList = new List<TG_CreditData>();

    [SerializeField]
    private GameObject m_ContentContainer = null;

    [SerializeField]
    private GameObject m_CreditContentUIPrefab = null;

    [SerializeField]
    private float m_ScrollSpeed;

    [SerializeField]
    private bool m_IsRolling = false;

    private List<RectTransform> m_CreditPanelList = new List<RectTransform>();

    private float m_PanelHeight = 0;

    private List<GameObject> m_NameGroupList = new List<GameObject>();

    void Update()
    {
        #region Click to start and pause the scrolling
        if (Input.GetMouseButtonDown(0))
        {
            m_IsRolling = !m_IsRolling;
        }
        #endregion

        #region Rolling Function
        if (m_IsRolling)
        {
            for (int i = 0; i < m_CreditPanelList.Count; i++)
            {
                // Uses unscaled time, so the credits keep moving while Time.timeScale is zero.
                m_CreditPanelList[i].anchoredPosition = new Vector2(m_CreditPanelList[i].anchoredPosition.x, m_CreditPanelList[i].anchoredPosition.y + m_ScrollSpeed * Time.unscaledDeltaTime);
                // Example with a panel height of 1000: the panels start at -500 and -2800. After
                // 2500 units the first passes 2000 while the second sits near -300, so the first
                // is put at -300 - 2300 = -2600, below it.
                if (m_CreditPanelList[i].anchoredPosition.y > m_PanelHeight * 2)
                {
                    m_CreditPanelList[i].SetAsLastSibling();
                    // With two panels, index 0 is measured against the last one and every other
                    // index against the first, so each panel goes beneath its partner.
                    if (i == 0)
                    {
                        m_CreditPanelList[i].anchoredPosition = new Vector2(m_CreditPanelList[i].anchoredPosition.x, m_CreditPanelList[m_CreditPanelList.Count - 1].anchoredPosition.y - (m_PanelHeight * 2.3f));
                    }
                    else
                    {
                        m_CreditPanelList[i].anchoredPosition = new Vector2(m_CreditPanelList[i].anchoredPosition.x, m_CreditPanelList[0].anchoredPosition.y - (m_PanelHeight * 2.3f));
                    }                
                }
            }
        }
        #endregion

    }

    public void _ShowCredit()
    {
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);

        StartCoroutine(DoPrepareCreditPanel());

        m_IsRolling = true;

    }

    public void _CloseCredit()
    {
        gameObject.SetActive(false);

        m_IsRolling = false;
    }

    IEnumerator DoPrepareCreditPanel()
    {
        #region prepare Name group

        for (int i = 0; i < m_CreditDataList.Count; i++)
        {
            // Existing name groups are reused by index and refilled; a new one is created only
            // when there are more entries than groups.
            if (m_NameGroupList.Count - 1 < i)
            {
                GameObject clone = Instantiate(m_CreditContentUIPrefab, m_ContentContainer.transform, false);
                clone.name = m_CreditContentUIPrefab.name;

                clone.GetComponent<TG_CreditContentUI>().SetData(m_CreditDataList[i].CreditTitle, m_CreditDataList[i].PersonNames);

                m_NameGroupList.Add(clone);
            }
            else
            {
                m_NameGroupList[i].GetComponent<TG_CreditContentUI>().SetData(m_CreditDataList[i].CreditTitle, m_CreditDataList[i].PersonNames);
            }   
        }
        #endregion

        yield return null;

        #region prepare panel
        // The clone is made only while fewer than two panels are recorded, so later shows reuse
        // both panels.
        if (m_CreditPanelList.Count < 2)
        {
            GameObject clone = Instantiate(m_ContentContainer, m_ContentContainer.transform.parent, false);

            m_CreditPanelList.Add(m_ContentContainer.GetComponent<RectTransform>());
            m_CreditPanelList.Add(clone.GetComponent<RectTransform>());
        }
        m_PanelHeight = m_CreditPanelList[0].sizeDelta.y;

        float xPos = m_CreditPanelList[0].anchoredPosition.x;
        
        m_CreditPanelList[0].anchoredPosition = new Vector2(xPos, -m_PanelHeight * 0.5f);
        m_CreditPanelList[1].anchoredPosition = new Vector2(xPos, -m_PanelHeight * 2.8f);
        #endregion
    }
}
