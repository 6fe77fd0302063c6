/*
 * Sets the main camera's orthographic size from the screen height so that one world unit spans
 * m_PPU times m_PPUScale pixels, and recomputes it whenever Update sees the height change.
 */
using UnityEngine;

public class TG_CameraAdjuster : MonoBehaviour
{
    [SerializeField]
    private float m_PPUScale = 1f;
    [SerializeField]
    private float m_PPU = 32f;
    private float m_LastVerticalResolution;

    private void Awake()
    {
        m_LastVerticalResolution = Screen.height;
        Adjust();
    }
    void Update()
    {
        if (m_LastVerticalResolution != Screen.height) // check any update on the vertical resolution
        {
            m_LastVerticalResolution = Screen.height;
            Adjust();
        }
    }
    [ContextMenu("Adjust")]
    void Adjust()
    {
        // Example: a height of 1080 with PPU 32 and scale 1 gives 1080 / 32 / 2 = 16.875, which is
        // half of the 33.75 visible units.
        Camera.main.orthographicSize = m_LastVerticalResolution / (m_PPUScale * m_PPU) / 2f ;
    }
}
