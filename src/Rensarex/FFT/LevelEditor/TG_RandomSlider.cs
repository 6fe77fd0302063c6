/*
 * Two sliders set an inclusive range in tenths, and GetRandomValue draws from it. Init gives both
 * sliders the same whole-number bounds, starts min at the lower bound and max at the upper,
 * attaches handlers that keep min no greater than max, then fires both handlers once.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
	public class TG_RandomSlider : MonoBehaviour
	{
		[SerializeField] private GameObject m_Holder;

		private float m_MinValue;
		private float m_MaxValue;

		[SerializeField] private Slider m_MinSlider;
		[SerializeField] private Text m_MinSliderText;

		[SerializeField] private Slider m_MaxSlider;
		[SerializeField] private Text m_MaxSliderText;

		public void Init(float minValue, float maxValue)
		{
			m_MinValue = minValue;
			m_MaxValue = maxValue;

			m_MinSlider.minValue = m_MinValue;
			m_MinSlider.maxValue = m_MaxValue;
			m_MinSlider.wholeNumbers = true;
			m_MinSlider.value = m_MinValue;

			m_MaxSlider.minValue = m_MinValue;
			m_MaxSlider.maxValue = m_MaxValue;
			m_MaxSlider.wholeNumbers = true;
			m_MaxSlider.value = m_MaxValue;

			m_MinSlider.onValueChanged.RemoveAllListeners();
			m_MinSlider.onValueChanged.AddListener(OnMinSliderChange);

			m_MaxSlider.onValueChanged.RemoveAllListeners();
			m_MaxSlider.onValueChanged.AddListener(OnMaxSliderChange);

			// The values were set before the listeners were attached, so the handlers are invoked
			// by hand to fill in the labels.
			m_MinSlider.onValueChanged.Invoke(m_MinValue);
			m_MaxSlider.onValueChanged.Invoke(m_MaxValue);
		}

		public void Show(bool value)
		{
			m_Holder.SetActive(value);
		}

		public float GetRandomValue()
		{
			// The integer Random.Range excludes its upper bound, hence the +1; slider values 5 and
			// 8 give 5 to 8 scaled to 0.5 to 0.8.
			return Random.Range((int)m_MinSlider.value, (int)m_MaxSlider.value + 1) * 0.1f;
		}

		private void OnMinSliderChange(float value)
		{
			float returnValue = value * 0.1f;
			m_MinSliderText.text = returnValue.ToString();

			// Pushing the value back re-runs this handler with the clamped value, which rewrites
			// the label.
			if (value > m_MaxSlider.value)
			{
				m_MinSlider.value = m_MaxSlider.value;
			}
		}

		private void OnMaxSliderChange(float value)
		{
			float returnValue = value * 0.1f;
			m_MaxSliderText.text = returnValue.ToString();

			// Same as the min handler: max is pulled back up to min, and the re-run handler
			// updates the label.
			if (value < m_MinSlider.value)
			{
				m_MaxSlider.value = m_MinSlider.value;
			}
		}
	}

}
