// Stand-in for Unity's Standard Assets: the wheel spinner that Movement turns off, and the input namespace
// that GuiManager imports.
namespace UnityStandardAssets.Utility
{
	using UnityEngine;

	public class AutoMoveAndRotate : MonoBehaviour
	{
		public Vector3 rotateDegreesPerSecond;

		void Update ()
		{
			Vector3 turn = rotateDegreesPerSecond * Time.deltaTime;
			transform.rotation = transform.rotation * Quaternion.Euler (turn.x, turn.y, turn.z);
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	// GuiManager imports this namespace and uses nothing of it; a namespace needs a type to exist.
	class CrossPlatformInputManager { }
}
