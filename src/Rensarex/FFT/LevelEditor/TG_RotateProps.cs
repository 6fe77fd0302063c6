/*
 * Spins its object about its own up axis at m_RotationSpeed degrees per second, scaled by frame
 * time; the transform is cached in Awake.
 */
using UnityEngine;

// rotate property items in props data window
namespace Rensarex.FFT.LevelEditor
{
    public class TG_RotateProps : MonoBehaviour
    {
        [SerializeField] private float m_RotationSpeed = 1f;
        private Transform m_Transform;

        private void Awake()
        {
            m_Transform = transform;
        }

        private void Update()
        {
            m_Transform.Rotate(Vector3.up * m_RotationSpeed * Time.deltaTime, Space.Self);
        }

    }
}
