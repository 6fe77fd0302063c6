/*
 * Exposes the Button assigned in the inspector so the shortcut manager can attach click handlers
 * to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_SignpostShortcutButton : MonoBehaviour
{
    [SerializeField] Button m_ShortcutButton;
    public Button ShortcutButton { get { return m_ShortcutButton; } private set { m_ShortcutButton = value; } }
}
