using System.Globalization;
using System.IO;
using PlayFab;
using UnityEngine;
using Xunit;

// The engine's scene and PlayFab's Answer are global, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on an empty engine, as a fresh run of the game.</summary>
public static class Helpers
{
	public static void NewRun()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Reset();
		GlobalControl.Instance = null;
		PlayFabStandIn.Answer = null;
	}

	/// <summary>A fresh run of the garage on a new save folder: built, woken, started and one frame on.</summary>
	public static UIDynamics Garage(GameData gameData = null, int currentCarIndex = 0)
	{
		NewRun();
		Application.persistentDataPath = Directory.CreateTempSubdirectory("garage").FullName;
		gameData = gameData ?? GarageScene.NewGameData();
		gameData.currentCarIndex = currentCarIndex;
		UIDynamics ui = GarageScene.Build(gameData);
		ui.gameObject.SendMessage("Start");
		Host.RunFrame(1 / 60f);
		return ui;
	}

	public static void Click(System.Action handler)
	{
		handler();
		Host.RunFrame(1 / 60f);
	}

	public static T Add<T>(string objectName) where T : Component, new()
	{
		return new GameObject(objectName).AddComponent<T>();
	}
}
