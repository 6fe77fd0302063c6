using UnityEngine;
using UnityEngine.EventSystems;

namespace Rensarex.FFT.IsometricCamera
{
    /// <summary>
    /// The player's hold on the isometric camera: arrow keys or WASD pan, dragging the ground with
    /// the mouse pans, the scroll wheel zooms. Camera control switches all of it; mouse control
    /// switches the drag and the wheel alone, which the battle turns off while a card is held.
    /// Nothing moves during a cinematic.
    /// </summary>
    public class TG_IsometricCameraController : MonoBehaviour
    {
        private static TG_IsometricCameraController s_Instance;
        /// <summary>
        /// The controller of the loaded scene; scene-bound like TG_IsometricCamera.
        /// </summary>
        public static TG_IsometricCameraController Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<TG_IsometricCameraController>();
                }
                return s_Instance;
            }
        }

        [Header("Camera")]
        [SerializeField] private TG_IsometricCamera m_IsometricCamera;

        [Header("Control")]
        [SerializeField] private bool m_IsCameraControlEnabled = true;
        [SerializeField] private bool m_IsMouseControlEnabled = true;
        // 0 left, 1 right, 2 middle.
        [SerializeField] private int m_DragMouseButton = 0;

        [Header("Speed")]
        // World units per second, in real time so the camera still pans in slow motion.
        [SerializeField] private float m_KeyMoveSpeed = 15f;
        // Zoom units per notch of the wheel.
        [SerializeField] private float m_ScrollZoomSpeed = 1f;

        private bool m_IsDragging;
        private Vector3 m_DragGroundPoint;

        private void Awake()
        {
            s_Instance = this;
            if (!m_IsometricCamera)
            {
                m_IsometricCamera = GetComponent<TG_IsometricCamera>();
            }
        }

        private void OnDestroy()
        {
            if (ReferenceEquals(s_Instance, this))
            {
                s_Instance = null;
            }
        }

        public void SetCameraControl(bool value)
        {
            m_IsCameraControlEnabled = value;
            m_IsDragging = false;
        }

        public void SetMouseControl(bool value)
        {
            m_IsMouseControlEnabled = value;
            m_IsDragging = false;
        }

        private void Update()
        {
            if (!m_IsCameraControlEnabled || !m_IsometricCamera || m_IsometricCamera.IsCinematicCameraPlaying)
            {
                m_IsDragging = false;
                return;
            }

            UpdateKeyMovement();

            if (m_IsMouseControlEnabled)
            {
                UpdateMouseDrag();
                UpdateScrollZoom();
            }
        }

        private void UpdateKeyMovement()
        {
            float right = 0f;
            float forward = 0f;
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)) right += 1f;
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)) right -= 1f;
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)) forward += 1f;
            if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) forward -= 1f;

            if (right == 0f && forward == 0f)
            {
                return;
            }

            // Up on the keys is away from the viewer along the ground, whatever the camera's turn.
            Transform cameraTransform = m_IsometricCamera.MainCamera ? m_IsometricCamera.MainCamera.transform : transform;
            Vector3 groundRight = Vector3.ProjectOnPlane(cameraTransform.right, Vector3.up).normalized;
            Vector3 groundForward = Vector3.ProjectOnPlane(cameraTransform.forward, Vector3.up).normalized;
            if (groundForward.sqrMagnitude < 0.0001f)
            {
                // A camera looking straight down: its up is the way forward on the ground.
                groundForward = Vector3.ProjectOnPlane(cameraTransform.up, Vector3.up).normalized;
            }

            Vector3 direction = (groundRight * right + groundForward * forward).normalized;
            m_IsometricCamera.MoveCameraBy(direction * m_KeyMoveSpeed * Time.unscaledDeltaTime);
        }

        /// <summary>
        /// The ground point pressed stays under the pointer while it is dragged. A press on the UI
        /// does not start a drag.
        /// </summary>
        private void UpdateMouseDrag()
        {
            if (Input.GetMouseButtonDown(m_DragMouseButton) && !IsPointerOverUI())
            {
                m_IsDragging = TryGetGroundPoint(Input.mousePosition, out m_DragGroundPoint);
            }

            if (!m_IsDragging)
            {
                return;
            }

            if (!Input.GetMouseButton(m_DragMouseButton))
            {
                m_IsDragging = false;
                return;
            }

            Vector3 currentGroundPoint;
            if (TryGetGroundPoint(Input.mousePosition, out currentGroundPoint))
            {
                m_IsometricCamera.MoveCameraBy(m_DragGroundPoint - currentGroundPoint);
            }
        }

        private void UpdateScrollZoom()
        {
            float scroll = Input.mouseScrollDelta.y;
            // Rolling the wheel away from the player zooms in.
            if (scroll != 0f && !IsPointerOverUI())
            {
                m_IsometricCamera.Zoom(-scroll * m_ScrollZoomSpeed);
            }
        }

        // Where the pointer's ray meets the ground plane at the rig's height.
        private bool TryGetGroundPoint(Vector3 screenPosition, out Vector3 groundPoint)
        {
            groundPoint = Vector3.zero;
            Camera camera = m_IsometricCamera.MainCamera;
            if (!camera)
            {
                return false;
            }

            Ray ray = camera.ScreenPointToRay(screenPosition);
            float groundHeight = m_IsometricCamera.transform.position.y;
            if (ray.direction.y > -0.0001f)
            {
                return false;
            }

            float distance = (groundHeight - ray.origin.y) / ray.direction.y;
            groundPoint = ray.origin + ray.direction * distance;
            return true;
        }

        private bool IsPointerOverUI()
        {
            return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
        }
    }
}
