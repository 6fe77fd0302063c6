/*
 * Serializable credits entry that pairs a section title with its person names, edited in a text
 * area of one to five lines.
 */
using UnityEngine;

[System.Serializable]
public class TG_CreditData
{
    [SerializeField] private string m_CreditTitle;
    [SerializeField, TextArea(1,5)] private string m_PersonNames;

    public string CreditTitle { get => m_CreditTitle; set => m_CreditTitle = value; }
    public string PersonNames { get => m_PersonNames; set => m_PersonNames = value; }
}
