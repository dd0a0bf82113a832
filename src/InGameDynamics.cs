/*
 * Sets up the race scene for the car chosen in the garage. At start, if an object named
 * GameInfo_GO exists, its selectedCarIndex decides which entry of inGameCarsArray stays active;
 * every other car is deactivated, and the vehicle camera controller follows the chosen one. If
 * GameInfo_GO is absent, the cars keep their inspector state. Each frame, pressing P loads build
 * scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using EVP;

public class InGameDynamics : MonoBehaviour
{
	public GameInfo_eltatec gameInfo;
	public GameObject[] inGameCarsArray;
	public Transform[] carCameraTransformsArray;
	public Transform cameraTransform;

	void Start()
	{
		if (GameObject.Find("GameInfo_GO") != null)
		{
			gameInfo = GameObject.Find("GameInfo_GO").GetComponent<GameInfo_eltatec>();

			for (int i = 0; i < inGameCarsArray.Length; i++)
			{
				if (i == gameInfo.selectedCarIndex)
				{
					inGameCarsArray[i].SetActive(true);
					// The controller is looked up on the inspector-assigned cameraTransform,
					// before the second loop replaces that field, so this step must stay ahead of
					// the loop below.
					cameraTransform.GetComponent<VehicleCameraController>().target = inGameCarsArray[i].transform;
				}
				else
				{
					inGameCarsArray[i].SetActive(false);
				}
			}

			for (int i = 0; i < carCameraTransformsArray.Length; i++)
			{
				if (i == gameInfo.selectedCarIndex)
				{
					cameraTransform = carCameraTransformsArray[i];
				}
			}
		}
	}

	void Update()
	{
		if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.P))
		{
			SceneManager.LoadSceneAsync(0);
		}
	}
}
