/*
 * Writes one credits section's title and its member names into two UI text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_CreditContentUI : MonoBehaviour
{
    [SerializeField] private Text m_TitleText;
    [SerializeField] private Text m_MembersText;

    public void SetData(string title, string members)
    {
        m_TitleText.text = title;
        m_MembersText.text = members;
    }
}
