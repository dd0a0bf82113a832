/*
 * Sets up the garage scene in code. NewGameData gives fresh starting data, and Build hands that
 * data to a GlobalControl and then creates each object and list UIDynamics is wired to.
 * AnswerLogin answers the device login with a LoginResult or a PlayFabError. Build sizes the TV
 * textures and garage cars from the GameData passed in, not from any saved data that GlobalControl
 * loads over it.
 */
using System.Collections.Generic;
using EVP;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what Unity's scene loading does for the garage scene: makes the objects that UIDynamics
/// and GlobalControl look up and fills their inspector fields.
/// </summary>
public static class GarageScene
{
	/// <summary>
	/// Build copies these into the UI's redColor and greenColor, and both keep the default alpha of
	/// 1.
	/// </summary>
	public static readonly Color Red = new Color(1, 0, 0), Green = new Color(0, 1, 0);

	/// <summary>
	/// Four cars and three scenes, matching totalCarCount and totalSceneCount, and only Falcon is
	/// free and unlocked. With 3200 money, GlobalControl.Update sets canUnlock for Falcon (0) and
	/// Bison (2500) but not for Viper (5000) or Comet (9000).
	/// </summary>
	public static GameData NewGameData()
	{
		return new GameData
		{
			language = "ENG",
			totalCarCount = 4,
			totalSceneCount = 3,
			currentPlayerData = new PlayerData { currentMoney = 3200 },
			carDataList = new List<CarData>
			{
				new CarData { carName = "Falcon", power = 150, price = 0 },
				new CarData { carName = "Viper", power = 320, price = 5000, isLocked = true },
				new CarData { carName = "Bison", power = 210, price = 2500, isLocked = true },
				new CarData { carName = "Comet", power = 480, price = 9000, isLocked = true }
			},
			sceneDataList = new List<SceneData>
			{
				new SceneData { sceneNameTR = "Şehir", sceneNameENG = "City" },
				new SceneData { sceneNameTR = "Çöl", sceneNameENG = "Desert" },
				new SceneData { sceneNameTR = "Liman", sceneNameENG = "Harbour" }
			}
		};
	}

	/// <summary>Builds the scene and wakes GlobalControl, which keeps a saved GameData over the given one.</summary>
	public static UIDynamics Build(GameData gameData)
	{
		// The object is switched off before the component is added, so Awake waits until the
		// fields below are set. On SetActive(true), Awake registers the instance and replaces
		// gameData with the saved file if one exists.
		GameObject globalControlObject = new GameObject("GlobalControl");
		globalControlObject.SetActive(false);
		GlobalControl globalControl = globalControlObject.AddComponent<GlobalControl>();
		globalControl.gameData = gameData;
		globalControl.playFabTitleId = "GARAGE";
		globalControl.bodyPaintTexturesList = new List<Texture> { new Texture { name = "Red Paint" }, new Texture { name = "Blue Paint" }, new Texture { name = "Black Paint" } };
		globalControlObject.SetActive(true);

		new GameObject("GLOBAL").AddComponent<AudioSource>();
		new GameObject("ButtonClickSFX").AddComponent<AudioSource>();

		UIDynamics ui = new GameObject("UI").AddComponent<UIDynamics>();
		ui.redColor = Red;
		ui.greenColor = Green;
		ui.carSelectUI_Panel = new GameObject("CarSelectUI_Panel");
		// Program prints a panel only while it is active, so scene and language selection start
		// hidden.
		ui.sceneSelectUI_Panel = Inactive(new GameObject("SceneSelectUI_Panel"));
		ui.languageSelect_Panel = Inactive(new GameObject("LanguageSelect_Panel"));
		ui.colorChoose_Panel = new GameObject("ColorChoose_Panel");
		ui.nextCarButton = NewButton("NextCarButton");
		ui.previousCarButton = NewButton("PreviousCarButton");
		ui.selectCarButton = NewButton("SelectCarButton");
		ui.buyCarButton = NewButton("BuyCarButton");
		ui.nextSceneButton = NewButton("NextSceneButton");
		ui.previousSceneButton = NewButton("PreviousSceneButton");
		ui.sceneToCarBackButton = NewButton("SceneToCarBackButton");
		ui.selectSceneButton = NewButton("SelectSceneButton");
		ui.lockedImage = new GameObject("LockedImage").AddComponent<Image>();
		ui.languageButtonImage = new GameObject("LanguageButton").AddComponent<Image>();
		ui.languageSpritesList = new List<Sprite> { new Sprite { name = "TR" }, new Sprite { name = "ENG" } };
		ui.vehicleAvailableText = NewText("VehicleAvailableText");
		ui.sceneAvailableText = NewText("SceneAvailableText");
		ui.vehicleNameText = NewText("VehicleNameText");
		ui.vehicleHPText = NewText("VehicleHPText");
		ui.moneyIsEnoughText = NewText("MoneyIsEnoughText");
		ui.userMoneyText = NewText("UserMoneyText");
		ui.sceneNameText = NewText("SceneNameText");
		ui.sceneInfoText = NewText("SceneInfoText");
		ui.freeMoneyText = NewText("FreeMoneyText");
		ui.cameraController = new GameObject("CarCamera").AddComponent<VehicleCameraController>();
		ui.sceneSelectCamera = Inactive(new GameObject("SceneSelectCamera"));
		ui.sceneTVRenderer = new GameObject("SceneTV").AddComponent<Renderer>();
		ui.sceneTVTexturesList = new List<Texture>();
		ui.garageCarGOsList = new List<GameObject>();
		ui.carBodyPaintRenderersList = new List<Renderer>();
		// One TV texture per scene and one garage car per car, so index i here lines up with index
		// i in the given gameData's lists.
		for (int i = 0; i < gameData.sceneDataList.Count; i++)
		{
			ui.sceneTVTexturesList.Add(new Texture { name = "Scene TV " + i });
		}
		for (int i = 0; i < gameData.carDataList.Count; i++)
		{
			GameObject car = new GameObject("GarageCar" + i);
			Renderer body = car.AddComponent<Renderer>();
			// The car at index 3 gets six material slots and the other cars get one. Every slot is
			// filled so that Program.Paint can read mainTexture on each slot without meeting a
			// null.
			body.materials = new Material[i == 3 ? 6 : 1];
			for (int m = 0; m < body.materials.Length; m++)
			{
				body.materials[m] = new Material();
			}
			ui.garageCarGOsList.Add(car);
			ui.carBodyPaintRenderersList.Add(body);
		}
		return ui;
	}

	/// <summary>Answers the device login the way the PlayFab service does, with the device's own account.</summary>
	public static object AnswerLogin(string api, object request)
	{
		// Any other API gets an InvalidParams error that names the call.
		if (api != "Client/LoginWithAndroidDeviceID")
		{
			return new PlayFab.PlayFabError { Error = PlayFab.PlayFabErrorCode.InvalidParams, ErrorMessage = api + " is not served here" };
		}
		LoginWithAndroidDeviceIDRequest login = (LoginWithAndroidDeviceIDRequest)request;
		// Device id abc logs in as PF-abc, and NewlyCreated mirrors whether CreateAccount is true.
		return new LoginResult { PlayFabId = "PF-" + login.AndroidDeviceId, NewlyCreated = login.CreateAccount == true };
	}

	/// <summary>
	/// Hides the object and returns it, so a field can be assigned and hidden in one expression.
	/// </summary>
	static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static Button NewButton(string name)
	{
		Button button = new GameObject(name).AddComponent<Button>();
		// The child label is what Program.Describe finds with GetComponentInChildren to print the
		// caption.
		NewText(name + "Label").transform.SetParent(button.transform);
		return button;
	}

	static Text NewText(string name)
	{
		return new GameObject(name).AddComponent<Text>();
	}
}
