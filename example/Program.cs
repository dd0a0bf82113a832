using System;
using System.Globalization;
using System.Reflection;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for the garage: builds the scene, wakes and starts it, then takes one
/// button per line (a UIDynamics handler name, with its int argument where it takes one), runs a
/// frame and prints what the visible panel shows.
/// </summary>
public static class Program
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayFabStandIn.Answer = GarageScene.AnswerLogin;
		UIDynamics ui = GarageScene.Build(GarageScene.NewGameData());
		ui.gameObject.SendMessage("Start");
		Host.RunFrame(1 / 60f);
		Print(ui);
		Console.WriteLine("Sound: all " + AudioListener.volume + ", music " + GameObject.Find("GLOBAL").GetComponent<AudioSource>().volume);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			MethodInfo handler = typeof(UIDynamics).GetMethod(words[0]);
			if (handler == null)
			{
				Console.WriteLine("No button " + words[0]);
				continue;
			}
			handler.Invoke(ui, words.Length > 1 ? new object[] { int.Parse(words[1]) } : null);
			Host.RunFrame(1 / 60f);
			Console.WriteLine("> " + line);
			Print(ui);
		}
	}

	static void Print(UIDynamics ui)
	{
		if (ui.carSelectUI_Panel.activeSelf)
		{
			Console.WriteLine("Car: " + ui.vehicleNameText.text + " | " + ui.vehicleHPText.text + " | " + ui.vehicleAvailableText.text + " | money " + ui.userMoneyText.text + Paint(ui));
			if (ui.moneyIsEnoughText.gameObject.activeSelf) Console.WriteLine("  " + ui.moneyIsEnoughText.text);
			Console.WriteLine("  buttons: " + Describe(ui.previousCarButton) + Describe(ui.nextCarButton) + Describe(ui.selectCarButton) + Describe(ui.buyCarButton));
		}
		if (ui.sceneSelectUI_Panel.activeSelf)
		{
			Console.WriteLine("Scene: " + ui.sceneNameText.text + " | " + ui.sceneAvailableText.text + " | " + ui.sceneInfoText.text);
			Console.WriteLine("  buttons: " + Describe(ui.previousSceneButton) + Describe(ui.nextSceneButton) + Describe(ui.selectSceneButton) + Describe(ui.sceneToCarBackButton));
		}
		if (SceneManager.loadedBuildIndex >= 0) Console.WriteLine("Loaded scene build index " + SceneManager.loadedBuildIndex);
	}

	/// <summary>The texture UIDynamics set on the shown car's renderer, in the first material that has one.</summary>
	static string Paint(UIDynamics ui)
	{
		foreach (Material material in ui.carBodyPaintRenderersList[GlobalControl.Instance.gameData.currentCarIndex].materials)
		{
			if (material.mainTexture != null) return " | paint " + material.mainTexture.name;
		}
		return "";
	}

	static string Describe(Button button)
	{
		if (!button.gameObject.activeSelf) return "";
		return "[" + button.name + (button.interactable ? "" : " (off)") + (button.GetComponentInChildren<Text>().text is string label ? ": " + label : "") + "] ";
	}
}
