/*
 * Each frame turns this object to look at the main camera, then spins it 180 degrees about its own
 * up axis so that its forward points away from the camera.
 */
using UnityEngine;

public class TG_FaceCamera : MonoBehaviour
{
	private Camera m_MainCamera;

	private Transform m_MyTransform;

	private void Awake()
	{
		m_MainCamera = Camera.main;
		m_MyTransform = transform;
	}

	void Update()
	{
		this.LookAtCamera();
	}

	[ContextMenu("Look At Camera")]
	private void LookAtCamera()
	{
		{
			if (!m_MainCamera)
				m_MainCamera = Camera.main;
			if (!m_MyTransform)
				m_MyTransform = transform;
		}

		Vector3 targetVector = m_MainCamera.transform.position - m_MyTransform.position;

		m_MyTransform.LookAt(m_MainCamera.transform.position, Vector3.up);
		m_MyTransform.Rotate(0, 180, 0);
	}
}
