/*
 * A labelled list button: Init stores the id it stands for and shows that same id as its text.
 */
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public class TG_EventEditorButton : MonoBehaviour
{
    [ReadOnly]
    public string editorContentID;
    public Text buttonText;
    public Button button;

    public void Init(string eventID)
    {
        editorContentID = eventID;
        buttonText.text = editorContentID;
    }
}
