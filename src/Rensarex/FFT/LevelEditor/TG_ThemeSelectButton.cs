/*
 * Init sets the label, replaces any earlier click handler with the given action, and activates the
 * button's object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
	public class TG_ThemeSelectButton : MonoBehaviour
	{
		[SerializeField] private Text m_ButtonText;
		[SerializeField] private Button m_Button;

		public void Init(string themeName, Action buttonAction)
		{
			m_ButtonText.text = themeName;
			m_Button.onClick.RemoveAllListeners();
			m_Button.onClick.AddListener(() => buttonAction.Invoke());
			gameObject.SetActive(true);
		}
	}
}
