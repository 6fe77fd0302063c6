using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

/// <summary>
/// Controller to show a button for user input that will respond to any input the player clicked on for event
/// Be sure to set all the action / listeners on the respective root controller of the element
/// </summary>
public class TG_EventChoiceButton : MonoBehaviour
{
	/// <summary>
	/// These actions are set by the screen that owns the button. Each one is checked for null
	/// before it is invoked, so any of them may be left unset.
	/// </summary>
	public System.Action _mouseClickAction;
	public System.Action _mouseEnterAction;
	public System.Action _mouseExitAction;

	public UnityEngine.UI.Button 	button;
	public UnityEngine.UI.Text 	buttonText;

	[SerializeField] EventTrigger eventTrigger;

	// This function is called when the mouse enters the selectable object.
	public void OnEnter()
	{
		if (_mouseEnterAction != null)
			_mouseEnterAction();
	}
	
	// This function is called when the mouse exits the selectable object.
	public void OnExit()
	{
		if (_mouseExitAction != null)
			_mouseExitAction();
	}

	// This is function for Onclick action for the button
	public void OnMouseClick()
	{
		if (_mouseClickAction != null)
			_mouseClickAction();
	}

	void Start()
	{
		
		// The click relay and the generic button sound are both added in Start.
		// TG_AudioManager.Instance must already exist by then.
		button.onClick.AddListener(OnMouseClick);
		button.onClick.AddListener(TG_AudioManager.Instance.PlayGenericButton);


		// Hover entries are added to the EventTrigger at runtime, so eventTrigger must be
		// assigned. If Start runs again on the same trigger, duplicate entries are added.
		EventTrigger.Entry entryEnter = new EventTrigger.Entry();
		entryEnter.eventID = EventTriggerType.PointerEnter;
		entryEnter.callback.AddListener((eventData) => {OnEnter();});
		eventTrigger.triggers.Add(entryEnter);

		
		EventTrigger.Entry entryExit = new EventTrigger.Entry();
		entryExit.eventID = EventTriggerType.PointerExit;
		entryExit.callback.AddListener((eventData) => {OnExit();});
		eventTrigger.triggers.Add(entryExit);

	}
}
