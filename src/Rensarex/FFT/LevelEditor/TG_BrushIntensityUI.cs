/*
 * Drives the brush intensity panel: a whole-number slider whose position is scaled into a slope
 * intensity, and a toggle that swaps that slider for a random-range slider. Init must run before
 * use, since it wires both listeners and sets the slider range and starting value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
    public class TG_BrushIntensityUI : MonoBehaviour
    {
        /// <summary>
        /// Read through SlopeIntensity; Init replaces this start value with 0.2, the scaled
        /// starting slider position.
        /// </summary>
        private float m_SlopeIntensity = 0.5f;
        public float SlopeIntensity { get { return this.m_SlopeIntensity; } }

        private const float m_MinIntensity = 0f;
        private const float m_MaxIntensity = 5f;
        private const float m_IntensityStep = 0.2f;

        [Header("Intensity Slider")]
        [SerializeField] private GameObject m_IntensitySliderHolder;
        [SerializeField] private Slider m_IntensitySlider;
        [SerializeField] private Text m_IntensitySliderText;

        [Header("Random Slider")]
        [SerializeField] private Toggle m_RandomIntensityToggle;
        [SerializeField] private TG_RandomSlider m_RandomSlider;
        public TG_RandomSlider RandomSlider { get { return m_RandomSlider; } }


        public void Init()
        {
            // button setup
            m_RandomIntensityToggle.onValueChanged.AddListener(BrushRandomIntensityToggle);

            // intensity slider setup
            const float startValue = 1f;
            m_IntensitySlider.minValue = m_MinIntensity;
            m_IntensitySlider.maxValue = m_MaxIntensity;
            m_IntensitySlider.value = startValue;
            m_IntensitySlider.wholeNumbers = true;
            m_IntensitySlider.onValueChanged.AddListener(BrushIntensitySlider);
            // The value above was set before the listener was added, so no event fired; calling
            // the handler here syncs the label and m_SlopeIntensity.
            BrushIntensitySlider(startValue); // update label

            // random slider ui
            m_RandomSlider.Init(m_MinIntensity,m_MaxIntensity);
        }

        public void Show()
        {
            this.gameObject.SetActive(true);
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public bool IsUsingRandomHeight()
        {
            return m_RandomIntensityToggle.isOn;
        }

        private void BrushRandomIntensityToggle(bool value)
        {
            // Random mode on hides the fixed slider holder and shows the random slider; off does
            // the reverse.
            m_IntensitySliderHolder.SetActive(!value);
            m_RandomSlider.Show(value);
        }

        private void BrushIntensitySlider(float value)
        {
            // Slider positions 0 to 5 map to 0 to 1 in steps of 0.2, so position 3 gives 0.6.
            float result = value * m_IntensityStep;
            m_IntensitySliderText.text = result.ToString();
            m_SlopeIntensity = result;
        }
    }

}
