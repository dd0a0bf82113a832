/*
 * Drives the garage and in-game components through whole player flows, then checks the UI, the
 * save file and engine state. Most tests start from Garage(), which resets the engine, points
 * persistence at a fresh temporary folder, builds the scene from game data and runs one frame.
 * Each Click invokes a handler and then advances one frame, so per-frame updates settle before the
 * asserts. Shared state lives in GlobalControl.Instance and its gameData, read here through Data,
 * and in gameData.json under Application.persistentDataPath. Tests that skip the garage call
 * NewRun themselves, add bare components, and send Start or run frames by hand.
 */
using System.IO;
using EVP;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Helpers;

public class GarageTests
{
	/// <summary>
	/// Read on each access, so it follows the instance rebuilt by every Garage or NewRun call
	/// rather than keeping an older one.
	/// </summary>
	static GameData Data => GlobalControl.Instance.gameData;

	[Fact]
	public void GarageBrowsing()
	{
		// Default data with currentCarIndex 0, so the first car shows and the previous button has
		// nothing to go back to.
		UIDynamics ui = Garage();
		Assert.Equal("Falcon", ui.vehicleNameText.text);
		Assert.Equal("150 HP", ui.vehicleHPText.text);
		Assert.Equal("Unlocked", ui.vehicleAvailableText.text);
		Assert.Equal("$ 3,200.00", ui.userMoneyText.text);
		Assert.False(ui.previousCarButton.interactable);
		Assert.True(ui.nextCarButton.interactable);
		Assert.True(ui.garageCarGOsList[0].activeSelf);
		Assert.Same(ui.garageCarGOsList[0].transform, ui.cameraController.target);

		// Three clicks from index 0 land on index 3, the last car. That is why next turns
		// non-interactable and only the fourth car object stays active.
		for (int i = 0; i < 3; i++) Click(ui.NextCarButton_Click);
		Assert.Equal("Comet", ui.vehicleNameText.text);
		Assert.Equal("$ 9,000.00", ui.vehicleAvailableText.text);
		Assert.False(ui.nextCarButton.interactable);
		Assert.True(ui.previousCarButton.interactable);
		Assert.Equal(new[] { false, false, false, true }, ui.garageCarGOsList.ConvertAll(car => car.activeSelf).ToArray());
		Assert.Same(ui.garageCarGOsList[3].transform, ui.cameraController.target);

		Click(ui.PreviousCarButton_Click);
		Assert.Equal("Bison", ui.vehicleNameText.text);
		// Four clicks so far, three next and one previous, and each is expected to play the click
		// sound once.
		Assert.Equal(4, GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().playCount);
	}

	[Fact]
	public void BuyingACar()
	{
		// Starts on car 1, which the default 3,200 of money cannot afford.
		UIDynamics ui = Garage(currentCarIndex: 1);
		Assert.Equal("$ 1,800.00 Required", ui.moneyIsEnoughText.text);
		Assert.Equal(GarageScene.Red, ui.moneyIsEnoughText.color);
		Assert.Equal(GarageScene.Red, ui.vehicleAvailableText.color);
		Assert.True(ui.buyCarButton.gameObject.activeSelf);
		Assert.True(ui.lockedImage.gameObject.activeSelf);

		// With too little money the unlock must change nothing: the car stays locked and the
		// balance stays at 3,200.
		Click(ui.UnlockCarButton_Click);
		Assert.True(Data.carDataList[1].isLocked);
		Assert.Equal(3200, Data.currentPlayerData.currentMoney);

		// The language toggle switches the currency sign and wording but keeps the 1,800 shortfall
		// figure.
		Click(ui.ChangeLanguage_Button);
		Assert.Equal("₺ 1,800.00 Gerekli", ui.moneyIsEnoughText.text);
		// Car 2 is affordable, so the hint turns green and reads as unlockable in whichever
		// language is active.
		Click(ui.NextCarButton_Click);
		Assert.Equal("Açılabilir", ui.moneyIsEnoughText.text);
		Assert.Equal(GarageScene.Green, ui.moneyIsEnoughText.color);
		Click(ui.ChangeLanguage_Button);
		Assert.Equal("Unlockable", ui.moneyIsEnoughText.text);

		// Buying car 2 drops the balance from 3,200 to 700, a cost of 2,500. It also swaps the buy
		// button for the select button and opens the colour panel.
		Click(ui.UnlockCarButton_Click);
		Assert.False(Data.carDataList[2].isLocked);
		Assert.Equal(700, Data.currentPlayerData.currentMoney);
		Assert.Equal("Unlocked", ui.vehicleAvailableText.text);
		Assert.False(ui.buyCarButton.gameObject.activeSelf);
		Assert.True(ui.selectCarButton.gameObject.activeSelf);
		Assert.True(ui.colorChoose_Panel.activeSelf);
		// Reads the file back from disk to prove the purchase was saved, not just held in memory.
		GameData saved = JsonUtility.FromJson<GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "gameData.json")));
		Assert.False(saved.carDataList[2].isLocked);
		Assert.Equal(700, saved.currentPlayerData.currentMoney);
	}

	[Fact]
	public void Painting()
	{
		GameData gameData = GarageScene.NewGameData();
		// Cars 3 and 2 get different starting paints, so each check can tell which saved index was
		// applied.
		gameData.carDataList[3].bodyPaintTextureIndex = 2;
		gameData.carDataList[2].bodyPaintTextureIndex = 1;
		UIDynamics ui = Garage(gameData, currentCarIndex: 3);
		Texture[] paints = GlobalControl.Instance.bodyPaintTexturesList.ToArray();
		// Car 3's paint is expected on material slot 5 while slot 0 stays untextured. Car 2 uses
		// slot 0, so the painted slot differs per car.
		Assert.Same(paints[2], ui.carBodyPaintRenderersList[3].materials[5].mainTexture);
		Assert.Null(ui.carBodyPaintRenderersList[3].materials[0].mainTexture);

		// Choosing colour 1 must update the renderer and the saved index together.
		Click(() => ui.ChooseCarColorButton_Click(1));
		Assert.Same(paints[1], ui.carBodyPaintRenderersList[3].materials[5].mainTexture);
		Assert.Equal(1, Data.carDataList[3].bodyPaintTextureIndex);

		// Moving to car 2 shows its own saved paint 1, not the paint just chosen for car 3.
		Click(ui.PreviousCarButton_Click);
		Assert.Same(paints[1], ui.carBodyPaintRenderersList[2].materials[0].mainTexture);
		Click(() => ui.ChooseCarColorButton_Click(0));
		Assert.Same(paints[0], ui.carBodyPaintRenderersList[2].materials[0].mainTexture);
	}

	[Fact]
	public void SceneSelect()
	{
		UIDynamics ui = Garage();
		// Choosing the car swaps the car camera and panel for the scene-select camera. It starts
		// on the first scene with empty bonus text.
		Click(ui.ChooseCarButton_Click);
		Assert.False(ui.cameraController.gameObject.activeSelf);
		Assert.True(ui.sceneSelectCamera.activeSelf);
		Assert.False(ui.carSelectUI_Panel.activeSelf);
		Assert.Equal("City", ui.sceneNameText.text);
		Assert.Equal("", ui.sceneInfoText.text);
		Assert.Equal("Choose Scene", ui.selectSceneButton.GetComponentInChildren<Text>().text);
		Assert.False(ui.previousSceneButton.interactable);
		Assert.Same(ui.sceneTVTexturesList[0], ui.sceneTVRenderer.material.mainTexture);

		// Two next clicks reach index 2, the last scene, so next is disabled.
		Click(ui.NextSceneButton_Click);
		Click(ui.NextSceneButton_Click);
		Assert.Equal("Harbour", ui.sceneNameText.text);
		Assert.Equal("1,5x Money Bonus", ui.sceneInfoText.text);
		Assert.False(ui.nextSceneButton.interactable);
		// Back to index 1; the toggle then renames the scene and its bonus text in Turkish.
		Click(ui.PreviousSceneButton_Click);
		Click(ui.ChangeLanguage_Button);
		Assert.Equal("Çöl", ui.sceneNameText.text);
		Assert.Equal("1,5x Para Bonusu", ui.sceneInfoText.text);

		// The test expects the scene at index 1 to load build index 3.
		Click(ui.ChooseSceneButton_Click);
		Assert.Equal(3, SceneManager.loadedBuildIndex);

		Click(ui.SceneToCarBackButton_Click);
		Assert.True(ui.cameraController.gameObject.activeSelf);
		Assert.False(ui.sceneSelectCamera.activeSelf);
		Assert.True(ui.carSelectUI_Panel.activeSelf);
		Assert.False(ui.sceneSelectUI_Panel.activeSelf);
	}

	[Fact]
	public void Language()
	{
		UIDynamics ui = Garage();
		LoginWithAndroidDeviceIDRequest login = null;
		// Checks that every PlayFab call is the Android device login and keeps the request for the
		// asserts below. GarageScene.AnswerLogin produces the reply.
		PlayFabStandIn.Answer = (api, request) =>
		{
			Assert.Equal("Client/LoginWithAndroidDeviceID", api);
			login = (LoginWithAndroidDeviceIDRequest)request;
			return GarageScene.AnswerLogin(api, request);
		};
		// Puts the UI in its first-run state: language panel shown, car panel hidden.
		ui.languageSelect_Panel.SetActive(true);
		ui.carSelectUI_Panel.SetActive(false);

		// Picking Turkish logs in with the device id and closes the language panel. It also
		// relabels the UI, shows sprite 0 and writes the language into the save file.
		Click(ui.TRLangSelectButton_Click);
		Assert.Equal("GARAGE", login.TitleId);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, login.AndroidDeviceId);
		Assert.False(ui.languageSelect_Panel.activeSelf);
		Assert.True(ui.carSelectUI_Panel.activeSelf);
		Assert.Equal("Aracı Seç", ui.selectCarButton.GetComponentInChildren<Text>().text);
		Assert.Equal("Para Kazan", ui.freeMoneyText.text);
		Assert.Same(ui.languageSpritesList[0], ui.languageButtonImage.sprite);
		Assert.Contains("\"language\":\"TR\"", File.ReadAllText(Path.Combine(Application.persistentDataPath, "gameData.json")));

		// Cleared so the NotNull check below proves the English choice makes its own login call.
		login = null;
		Click(ui.ENGLangSelectButton_Click);
		Assert.Equal("ENG", Data.language);
		Assert.NotNull(login);
		Assert.Equal("Choose Car", ui.selectCarButton.GetComponentInChildren<Text>().text);

		// The toggle flips between TR and ENG, so two presses return to English, shown with sprite
		// 1.
		Click(ui.ChangeLanguage_Button);
		Assert.Equal("TR", Data.language);
		Click(ui.ChangeLanguage_Button);
		Assert.Equal("ENG", Data.language);
		Assert.Equal("Earn Money", ui.freeMoneyText.text);
		Assert.Same(ui.languageSpritesList[1], ui.languageButtonImage.sprite);
	}

	[Fact]
	public void SavedData()
	{
		UIDynamics ui = Garage();
		// Leaves car index 1 and language TR as the state to be saved.
		Click(ui.NextCarButton_Click);
		Click(ui.ChangeLanguage_Button);
		string saveFolder = Application.persistentDataPath;

		// NewRun clears the engine and the singleton, so only the file can carry the state over;
		// the old folder is restored before building.
		NewRun();
		Application.persistentDataPath = saveFolder;
		// Built from fresh default data, yet the checks expect index 1 and TR, so the saved file
		// must win over what Build is given.
		GarageScene.Build(GarageScene.NewGameData());
		GlobalControl reloaded = GlobalControl.Instance;
		Assert.Equal(1, reloaded.gameData.currentCarIndex);
		Assert.Equal("TR", reloaded.gameData.language);
		Assert.Equal("Viper", reloaded.gameData.carDataList[1].carName);

		// A second GlobalControl must not replace the first, and its object must not be the one
		// found by that name.
		GlobalControl second = Add<GlobalControl>("GlobalControl");
		Assert.Same(reloaded, GlobalControl.Instance);
		Assert.NotSame(second.gameObject, GameObject.Find("GlobalControl"));
	}

	[Fact]
	public void SoundSettings()
	{
		GameData gameData = GarageScene.NewGameData();
		gameData.isAllSoundMuted = true;
		gameData.isMusicMuted = true;
		// Muting everything should zero the listener volume, and muting music should zero the
		// GLOBAL source.
		Garage(gameData);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, GameObject.Find("GLOBAL").GetComponent<AudioSource>().volume);

		// A fresh default run must undo both: the listener returns to 1 and the music to 0.22.
		Garage();
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0.22f, GameObject.Find("GLOBAL").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void LevelSetup()
	{
		NewRun();
		GameInfo_eltatec gameInfo = Add<GameInfo_eltatec>("GameInfo_GO");
		gameInfo.selectedCarIndex = 1;
		InGameDynamics level = Add<InGameDynamics>("Level");
		// Two cars and two camera points; selectedCarIndex 1 picks the second of each.
		level.inGameCarsArray = new[] { new GameObject("Car0"), new GameObject("Car1") };
		level.carCameraTransformsArray = new[] { new GameObject("Cam0").transform, new GameObject("Cam1").transform };
		VehicleCameraController camera = Add<VehicleCameraController>("Camera");
		level.cameraTransform = camera.transform;
		// Start must show only car 1, aim the camera at it and replace cameraTransform with car
		// 1's camera point.
		level.gameObject.SendMessage("Start");
		Assert.False(level.inGameCarsArray[0].activeSelf);
		Assert.True(level.inGameCarsArray[1].activeSelf);
		Assert.Same(level.inGameCarsArray[1].transform, camera.target);
		Assert.Same(level.carCameraTransformsArray[1], level.cameraTransform);

		// With no key pressed, loadedBuildIndex stays at -1; a P press on the next frame loads
		// build index 0.
		Host.RunFrame(1 / 60f);
		Assert.Equal(-1, SceneManager.loadedBuildIndex);
		Input.keysDown.Add(KeyCode.P);
		Host.RunFrame(1 / 60f);
		Assert.Equal(0, SceneManager.loadedBuildIndex);

		// With the GameInfo object inactive, Start should leave car 0 active and cameraTransform
		// as assigned.
		gameInfo.gameObject.SetActive(false);
		level.inGameCarsArray[0].SetActive(true);
		level.cameraTransform = camera.transform;
		level.gameObject.SendMessage("Start");
		Assert.True(level.inGameCarsArray[0].activeSelf);
		Assert.Same(camera.transform, level.cameraTransform);
	}

	[Fact]
	public void Affordability()
	{
		NewRun();
		PlayerInfo playerInfo = Add<PlayerInfo>("SCRIPTS");
		GameInfo_eltatec gameInfo = Add<GameInfo_eltatec>("GameInfo_GO");
		VehicleInfo vehicle = Add<VehicleInfo>("Vehicle");
		VehicleInfo_eltatec vehicleEltatec = Add<VehicleInfo_eltatec>("VehicleEltatec");
		vehicle.price = vehicleEltatec.price = 1000;
		vehicle.gameObject.SendMessage("Start");
		vehicleEltatec.gameObject.SendMessage("Start");

		// 999 is one short of the 1000 price. 1000 must already count as affordable, so the check
		// includes equality.
		playerInfo.totalMoney = gameInfo.totalMoney = 999;
		Host.RunFrame(1 / 60f);
		Assert.False(vehicle.isAvailableToBuy);
		Assert.False(vehicleEltatec.isAvailableToBuy);
		playerInfo.totalMoney = gameInfo.totalMoney = 1000;
		Host.RunFrame(1 / 60f);
		Assert.True(vehicle.isAvailableToBuy);
		Assert.True(vehicleEltatec.isAvailableToBuy);
	}

	[Fact]
	public void CinematicSlowMotion()
	{
		NewRun();
		// Start is expected to add the three effects to the camera tagged MainCamera, which is why
		// they are fetched from it.
		GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera.AddComponent<Camera>();
		CinematicSlowMo slowMo = Add<CinematicSlowMo>("SlowMo");
		slowMo.gameObject.SendMessage("Start");
		Bloom bloom = mainCamera.GetComponent<Bloom>();
		MotionBlur blur = mainCamera.GetComponent<MotionBlur>();
		VignetteAndChromaticAberration vignette = mainCamera.GetComponent<VignetteAndChromaticAberration>();
		Assert.Equal("Hidden/BlurAndFlares", bloom.blurAndFlaresShader.name);
		Assert.Equal(0f, vignette.intensity);

		Input.keysDown.Add(KeyCode.C);
		// After one 0.1 s frame the scale still equals 1 to three places, so slow motion sets in
		// gradually, not at once.
		Host.RunFrame(0.1f);
		Assert.Equal(1f, Time.timeScale, 3);
		// Runs at most 100 frames, stopping once the scale reaches 0.1. The checks that follow
		// allow one decimal place.
		for (int i = 0; i < 100 && Time.timeScale > 0.1f; i++) Host.RunFrame(0.1f);
		Assert.Equal(0.1f, Time.timeScale, 1);
		Assert.Equal(0.2f, AudioListener.volume, 1);
		Assert.Equal(0.8f, bloom.bloomIntensity, 1);
		Assert.Equal(0.8f, blur.blurAmount, 1);
		Assert.Equal(0.3f, vignette.intensity, 1);
		for (int i = 0; i < 100; i++) Host.RunFrame(0.1f);

		// Toggling off and running 100 frames must restore every value exactly: scale and volume
		// 1, effects 0.
		slowMo.ToggleSlowMo();
		for (int i = 0; i < 100; i++) Host.RunFrame(0.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0f, bloom.bloomIntensity);
		Assert.Equal(0f, blur.blurAmount);
		Assert.Equal(0f, vignette.intensity);
	}

	[Fact]
	public void ShaderPrewarm()
	{
		NewRun();
		Shader.allShadersWarmedUp = false;
		// Adding the component alone, with no Start sent and no frame run, must warm up all
		// shaders.
		Add<Prewarm>("Prewarm");
		Assert.True(Shader.allShadersWarmedUp);
	}
}
