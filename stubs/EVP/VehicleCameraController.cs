// Stand-in for the Edy's Vehicle Physics camera controller: it holds the target it follows; no camera moves.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
	}
}
