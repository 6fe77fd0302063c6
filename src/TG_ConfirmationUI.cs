/*
 * A singleton yes/no dialog: callers set the message text and the Yes action, then show the panel.
 * Start wires each button once to play the generic button sound and hide the panel, and Yes also
 * runs the stored action before hiding.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TG_ConfirmationUI : MyTools_GenericSingleton<TG_ConfirmationUI>
{
    [SerializeField]
    private GameObject m_MainPanel;

    [SerializeField]
    private Button m_YesButton;

    [SerializeField]
    private Button m_NoButton;

    [SerializeField]
    private Text m_ContentText;

    private Action m_YesButtonAction;

    private void Start()
    {
        m_YesButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        // UnityEvent listeners run in the order they were added, so the sound plays first, then
        // the action, then the panel hides.
        m_YesButton.onClick.AddListener(() =>
        {
            // The action stays assigned after use, so a later Yes runs it again unless a new one
            // is assigned; a null action is skipped.
            m_YesButtonAction?.Invoke();
        });
        m_YesButton.onClick.AddListener(() =>
        {
            SetVisibility(false);
        });

        m_NoButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        m_NoButton.onClick.AddListener(() =>
        {
            SetVisibility(false);
        });
    }

    public void SetVisibility(bool isVisible)
    {
        m_MainPanel.SetActive(isVisible);
    }

    public void AssignYesButtonAction(Action action)
    {
        m_YesButtonAction = action;
    }

    public void AssignContentText(string contentText)
    {
        m_ContentText.text = contentText;
    }
}
