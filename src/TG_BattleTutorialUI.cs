using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TG_BattleTutorialUI : MonoBehaviour
{
    #region Define Variables
    [SerializeField]
    private TG_SO_BattleTutorialData m_BattleTutorialSettings;

    [SerializeField]
    private GameObject m_MainPanel;

    [SerializeField]
    private GameObject m_PageUIPrefab;
    [SerializeField]
    private Transform m_PageUIHolder;

    [SerializeField]
    private List<TG_TutorialPageUI> m_PageUIList = new List<TG_TutorialPageUI>();

    private int m_CurrentPageIndex;

    [SerializeField]
    private Button m_PrevButton;
    [SerializeField]
    private Button m_NextButton;

    [SerializeField]
    private Button m_FinishButton;

    [SerializeField]
    private Text m_PageText;

    [SerializeField]
    private Image m_OverlayImage;
    [SerializeField]
    private CanvasGroup m_CanvasGroup;

    private bool m_IsTutorialActive;

    [SerializeField]
    private float m_TweenTime = 0.3f;
    #endregion

    #region Behaviour
    private void Awake()
    {
        // Listeners are added once in Awake; Show can run many times without adding duplicate
        // handlers.
        m_NextButton.onClick.AddListener(() => _ChangePage(1));        
        m_PrevButton.onClick.AddListener(() => _ChangePage(-1));
        m_FinishButton.onClick.AddListener(_FinishTutorial);       
    }

    /// <summary>
    /// Call this to spawn the tutorial screen
    /// </summary>
    public void Show()
    {
        // Each Show adds new pages on top of m_PageUIList without clearing it, so a second Show
        // doubles the page count.
        Init(m_BattleTutorialSettings.TutorialDataList);
        m_OverlayImage.DOKill();
        m_CanvasGroup.DOKill();
        Color _OverlayColor = m_OverlayImage.color;
        _OverlayColor.a = 0;
        m_OverlayImage.color = _OverlayColor;
        m_OverlayImage.gameObject.SetActive(false);
        m_CanvasGroup.alpha = 1;
        m_MainPanel.SetActive(true);
        gameObject.SetActive(true);
        m_IsTutorialActive = true;
    }

    public bool IsActive()
    {
        return m_IsTutorialActive;
    }

    /// <summary>
    /// Internal Init, will be called when Show()
    /// </summary>
    /// <param name="dataList"> List of new pages data that the tutorial will have</param>
    private void Init(List<TG_BattleTutorialData> dataList)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            //Spawn new pages
            GameObject _NewTutorialPageUI = Instantiate(m_PageUIPrefab, m_PageUIHolder, false);
            _NewTutorialPageUI.SetActive(false);

            //Change each of the page content
            TG_TutorialPageUI _NewTutorialPageUIScript = _NewTutorialPageUI.GetComponent<TG_TutorialPageUI>();
            _NewTutorialPageUIScript.ChangeContent(dataList[i]);

            //Add to list
            m_PageUIList.Add(_NewTutorialPageUIScript);
        }

        //Make the first page visible
        m_PageUIList[0].SetPageVisibility(true, 1, true);
        // An empty data list fails on m_PageUIList[0], so at least one page is required.
        m_CurrentPageIndex = 0;

        //Show the page menu
        m_PageText.text = (m_CurrentPageIndex + 1).ToString() + " / " + m_PageUIList.Count.ToString();

    }

    /// <summary>
    /// Change page to next or before
    /// </summary>
    /// <param name="pageDirection"> Page direction, 1 for next and -1 for previous</param>
    private void _ChangePage(int pageDirection)
    {
        //change the current page visibility to false
        m_PageUIList[m_CurrentPageIndex].SetPageVisibility(false, pageDirection, true);

        //Spawn new page based on the pageDirection
        m_CurrentPageIndex = (m_CurrentPageIndex + pageDirection) % m_PageUIList.Count;
        if (m_CurrentPageIndex < 0)
        {
            m_CurrentPageIndex = m_PageUIList.Count - 1;
        }
        m_PageUIList[m_CurrentPageIndex].SetPageVisibility(true, pageDirection, true);

        //Change the page menu
        m_PageText.text = (m_CurrentPageIndex + 1).ToString() + " / " + m_PageUIList.Count.ToString();
    }

    /// <summary>
    /// Completed this tutorial
    /// </summary>
    private void _FinishTutorial()
    {
        m_IsTutorialActive = false;
        // The overlay fades in over the first m_TweenTime and hides the main panel; the canvas
        // fades out after a delay of twice that, so the whole exit takes three tween times.
        m_OverlayImage.gameObject.SetActive(true);

        //Deactivate screen
        m_OverlayImage.DOFade(1, m_TweenTime).OnComplete(() => {
            m_MainPanel.SetActive(false);
        });

        //Deactivate object
        m_CanvasGroup.DOFade(0, m_TweenTime).SetDelay(m_TweenTime * 2).OnComplete(() => {
            gameObject.SetActive(false);
        });
    }
    #endregion
}
