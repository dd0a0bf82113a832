using System.Collections.Generic;
using System.IO;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

/// <summary>
/// Keeps the game's data across scenes. The first instance stays and loads the saved GameData
/// when there is one; any later copy destroys itself.
/// </summary>
public class GlobalControl : MonoBehaviour
{
	public static GlobalControl Instance;
	public GameData gameData;
	public string playFabTitleId;
	public List<Texture> bodyPaintTexturesList;

	string SavePath
	{
		get { return Path.Combine(Application.persistentDataPath, "gameData.json"); }
	}

	void Awake()
	{
		if (Instance == null)
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
			if (File.Exists(SavePath))
			{
				gameData = JsonUtility.FromJson<GameData>(File.ReadAllText(SavePath));
			}
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	void Update()
	{
		// canUnlock follows the money every frame, as VehicleInfo does with isAvailableToBuy.
		foreach (CarData car in gameData.carDataList)
		{
			car.canUnlock = gameData.currentPlayerData.currentMoney >= car.price;
		}
	}

	public void SaveGameData()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(SavePath, JsonUtility.ToJson(gameData));
	}

	public void LoginWithAndroidDeviceID_First(string titleId)
	{
		LoginWithAndroidDeviceIDRequest request = new LoginWithAndroidDeviceIDRequest
		{
			TitleId = titleId,
			AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
			CreateAccount = true
		};
		PlayFabClientAPI.LoginWithAndroidDeviceID(request, delegate (LoginResult result)
		{
			Debug.Log("Logged in to PlayFab as " + result.PlayFabId);
		}, delegate (PlayFabError error)
		{
			Debug.Log("PlayFab login failed: " + error.Error);
		});
	}
}
