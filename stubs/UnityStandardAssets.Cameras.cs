// Stand-in for the engine's standard camera rigs (namespace UnityStandardAssets.Cameras): the free
// look camera keeps its target and angles, the wall-clip guard its distance. Nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public class FreeLookCam : MonoBehaviour
	{
		public float m_LookAngle;
		public float m_TiltMin = -45;
		public Transform target;

		public void SetTarget (Transform newTransform)
		{
			target = newTransform;
		}
	}

	public class ProtectCameraFromWallClip : MonoBehaviour
	{
		public float closestDistance = 0.5f;
	}
}
