/*
 * Holds one tutorial page's sprite, text and localization ID in a serializable struct, with Odin
 * attributes putting a sprite preview beside a stacked text column.
 */
using System;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public struct TG_BattleTutorialData
{
    [BoxGroup("Tutorial Content"), HorizontalGroup("Tutorial Content/Value", Width = 110f), HideLabel, PreviewField(Height = 110f, Alignment = ObjectFieldAlignment.Left, AlignmentHasValue = true)]
    public Sprite m_TutorialSprite;
    /// <summary>
    /// TextArea(7, 7) keeps the text box at seven lines tall.
    /// </summary>
    [BoxGroup("Tutorial Content"), HorizontalGroup("Tutorial Content/Value"), VerticalGroup("Tutorial Content/Value/Text"), TextArea(7, 7)]
    public string m_TutorialText;
    [BoxGroup("Tutorial Content"), HorizontalGroup("Tutorial Content/Value"), VerticalGroup("Tutorial Content/Value/Text")]
    public string m_LocalizationID;
}
