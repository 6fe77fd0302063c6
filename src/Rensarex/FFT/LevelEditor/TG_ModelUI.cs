/*
 * One entry in the model picker: Init stores the model data, binds the click action, shows the
 * preview texture and a grid-size label such as "2X3". The marker is switched on and off by
 * TG_ModelViewerManager to show which entry is selected.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
	public class TG_ModelUI : MonoBehaviour
	{
		private TG_SO_ModelData m_Data;
		public TG_SO_ModelData Data => m_Data;
		[SerializeField] private Button m_Button;
		[SerializeField] private Image m_ButtonMarker;
		[SerializeField] private RawImage m_ModelIconImage;
		[SerializeField] private Text m_ModelGirdSizeText;

		public virtual void Init(TG_SO_ModelData data, Action action, Texture texture)
		{
			m_Data = data;
			m_Button.onClick.RemoveAllListeners();
			m_Button.onClick.AddListener(() => action.Invoke());

			m_ModelIconImage.texture = texture;

			// The label is hidden unless both sizes are positive; for example SizeX 2 and SizeZ 0
			// hides it.
			if (data.SizeX > 0 && data.SizeZ > 0)
			{
				m_ModelGirdSizeText.text = data.SizeX + "X" + data.SizeZ;
				m_ModelGirdSizeText.gameObject.SetActive(true);
			}
			else
			{
				m_ModelGirdSizeText.gameObject.SetActive(false);
			}
		}

		public void ActivateMarker()
		{
			m_ButtonMarker.enabled = true;
		}

		public void DeactivateMarker()
		{
			m_ButtonMarker.enabled = false;
		}
	}
}
