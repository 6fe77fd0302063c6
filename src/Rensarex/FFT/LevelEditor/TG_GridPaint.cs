/*
 * Holds inspector references to one palette entry's image and toggle, exposed read-only so the
 * texture selector can set them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
    public class TG_GridPaint : MonoBehaviour
    {
        [SerializeField] private RawImage m_RawImage;
        [SerializeField] private Toggle m_Toggle;
        public RawImage RawImage { get { return m_RawImage; } }
        public Toggle Toggle { get { return m_Toggle; } }
      
    }
}
