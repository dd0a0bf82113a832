/*
 * Runs the garage menu, which has a car-select panel and a scene-select panel. Start applies the
 * saved mute flags and each car's saved body paint. After that, Update rebuilds the texts,
 * buttons, visible car and scene TV of whichever panel is active, every frame, from
 * GlobalControl.Instance.gameData. The click handlers only change gameData, usually save it, and
 * swap panels, so their effect shows on the next frame's Update. Choosing a scene loads build
 * index currentSceneIndex + 2.
 */
using System.Collections.Generic;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UIDynamics : MonoBehaviour
{
	public Button nextCarButton, previousCarButton, nextSceneButton, previousSceneButton, selectCarButton, buyCarButton, sceneToCarBackButton, selectSceneButton;
	public Image lockedImage;
	public Text vehicleAvailableText, sceneAvailableText;
	public Color redColor, greenColor;
	public Text vehicleNameText, vehicleHPText, moneyIsEnoughText, userMoneyText, sceneNameText;
	public List<GameObject> garageCarGOsList;
	public List<Texture> sceneTVTexturesList;
	public Renderer sceneTVRenderer;
	public List<Renderer> carBodyPaintRenderersList;
	public VehicleCameraController cameraController;
	public GameObject sceneSelectCamera, sceneSelectUI_Panel, carSelectUI_Panel, languageSelect_Panel, colorChoose_Panel;
	public List<Sprite> languageSpritesList;
	public Image languageButtonImage;
	public Text sceneInfoText, freeMoneyText;
	void Start ()
	{
		// AudioListener.volume is global, so a muted flag silences every audio source in the
		// scene, not only this menu.
		if (GlobalControl.Instance.gameData.isAllSoundMuted)
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}
		if (GlobalControl.Instance.gameData.isMusicMuted)
		{
			// Music plays from the AudioSource on the GLOBAL object: 0 when muted and 0.22
			// otherwise.
			GameObject.Find("GLOBAL").GetComponent<AudioSource>().volume = 0f;
		}
		else
		{
			GameObject.Find("GLOBAL").GetComponent<AudioSource>().volume = 0.22f;
		}

		// Every car gets its saved body paint. Car index 3 keeps its body paint in material slot 5;
		// every other car uses slot 0. ChooseCarColorButton_Click repeats this rule, so change
		// both together.
		for (int i = 0; i < carBodyPaintRenderersList.Count; i++)
		{
			if (i == 3)
			{
				// The renderer index i doubles as the car data index, so carDataList must have at
				// least as many entries as carBodyPaintRenderersList. Each bodyPaintTextureIndex
				// must also be valid in bodyPaintTexturesList.
				carBodyPaintRenderersList[i].materials[5].mainTexture = GlobalControl.Instance.bodyPaintTexturesList[GlobalControl.Instance.gameData.carDataList[i].bodyPaintTextureIndex];
			}
			else
			{
				carBodyPaintRenderersList[i].materials[0].mainTexture = GlobalControl.Instance.bodyPaintTexturesList[GlobalControl.Instance.gameData.carDataList[i].bodyPaintTextureIndex];
			}
		}
	}
	void Update()
	{
		// All of this runs every frame while the car panel is shown, so labels, colours and button
		// states follow gameData with no explicit refresh call.
		if (carSelectUI_Panel.activeSelf)
		{
			// Only the exact string "TR" selects Turkish. Any other value, including "ENG", falls
			// through to English.
			if (GlobalControl.Instance.gameData.language == "TR")
			{
				if (selectCarButton.gameObject.activeSelf)
					selectCarButton.GetComponentInChildren<Text>().text = "Aracı Seç";
				if (buyCarButton.gameObject.activeSelf)
					buyCarButton.GetComponentInChildren<Text>().text = "Aracı Satın Al";
				// languageSpritesList must hold at least two sprites: slot 0 for Turkish and slot
				// 1 for English.
				languageButtonImage.sprite = languageSpritesList[0];
				freeMoneyText.text = "Para Kazan";
			}
			else
			{
				if (selectCarButton.gameObject.activeSelf)
					selectCarButton.GetComponentInChildren<Text>().text = "Choose Car";
				if (buyCarButton.gameObject.activeSelf)
					buyCarButton.GetComponentInChildren<Text>().text = "Purchase Car";
				languageButtonImage.sprite = languageSpritesList[1];
				freeMoneyText.text = "Earn Money";
			}
			userMoneyText.color = greenColor;
			if (GlobalControl.Instance.gameData.language == "TR")
			{
				// "N" formats with group separators and two decimals in the current culture, e.g.
				// 12500 becomes "12,500.00" under en-US.
				userMoneyText.text = "₺ " + GlobalControl.Instance.gameData.currentPlayerData.currentMoney.ToString("N");
			}
			else
			{
				userMoneyText.text = "$ " + GlobalControl.Instance.gameData.currentPlayerData.currentMoney.ToString("N");
			}

			// The next and previous handlers do not check bounds themselves. These interactable
			// flags are what hold currentCarIndex within 0 to totalCarCount - 1. With
			// totalCarCount 5, index 4 disables Next and index 0 disables Previous.
			if (GlobalControl.Instance.gameData.currentCarIndex == GlobalControl.Instance.gameData.totalCarCount - 1)
			{
				nextCarButton.interactable = false;
			}
			else
			{
				nextCarButton.interactable = true;
			}
			if (GlobalControl.Instance.gameData.currentCarIndex == 0)
			{
				previousCarButton.interactable = false;
			}
			else
			{
				previousCarButton.interactable = true;
			}

			// Exactly one garage car is active: the one at currentCarIndex. The camera is
			// retargeted only while its object is active, because ChooseCarButton_Click turns it
			// off when the scene panel opens.
			for (int i = 0; i < garageCarGOsList.Count; i++)
			{
				if (i == GlobalControl.Instance.gameData.currentCarIndex)
				{
					garageCarGOsList[i].SetActive(true);
					if (cameraController.gameObject.activeSelf)
					{
						cameraController.target = garageCarGOsList[i].transform;
					}
				}
				else
				{
					garageCarGOsList[i].SetActive(false);
				}
			}

			// The lock flag decides the whole layout. Unlocked shows the select button and the
			// colour panel. Locked shows the lock image, the buy button and the money hint.
			if (!GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].isLocked)
			{
				lockedImage.gameObject.SetActive(false);
				selectCarButton.gameObject.SetActive(true);
				buyCarButton.gameObject.SetActive(false);
				moneyIsEnoughText.gameObject.SetActive(false);
				colorChoose_Panel.SetActive(true);
				if (GlobalControl.Instance.gameData.language == "TR")
				{
					vehicleAvailableText.text = "Açık";
				}
				else
				{
					vehicleAvailableText.text = "Unlocked";
				}
				vehicleAvailableText.color = greenColor;

				vehicleNameText.text = GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].carName;

				vehicleHPText.text = GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].power.ToString() + " HP";
			}
			else
			{
				lockedImage.gameObject.SetActive(true);
				selectCarButton.gameObject.SetActive(false);
				buyCarButton.gameObject.SetActive(true);
				moneyIsEnoughText.gameObject.SetActive(true);
				colorChoose_Panel.SetActive(false);
				if (GlobalControl.Instance.gameData.language == "TR")
				{
					vehicleAvailableText.text = "₺ " + GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].price.ToString("N");
				}
				else
				{
					vehicleAvailableText.text = "$ " + GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].price.ToString("N");
				}

				// canUnlock is only read here to colour the price and the hint.
				// UnlockCarButton_Click compares money with price on its own and does not consult
				// this flag.
				if (GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].canUnlock)
				{
					vehicleAvailableText.color = greenColor;
				}
				else
				{
					vehicleAvailableText.color = redColor;
				}

				vehicleNameText.text = GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].carName;

				vehicleHPText.text = GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].power.ToString() + " HP";
				if (GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].canUnlock)
				{
					moneyIsEnoughText.color = greenColor;
					if (GlobalControl.Instance.gameData.language == "TR")
					{
						moneyIsEnoughText.text = "Açılabilir";
					}
					else
					{
						moneyIsEnoughText.text = "Unlockable";
					}
				}
				else
				{
					moneyIsEnoughText.color = redColor;
					if (GlobalControl.Instance.gameData.language == "TR")
					{
						// Shows the shortfall, price minus current money. For example, price 50000
						// with 32000 in hand shows "₺ 18,000.00 Gerekli".
						moneyIsEnoughText.text = "₺ " + (GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].price - GlobalControl.Instance.gameData.currentPlayerData.currentMoney).ToString("N") + " Gerekli";
					}
					else
					{
						moneyIsEnoughText.text = "$ " + (GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].price - GlobalControl.Instance.gameData.currentPlayerData.currentMoney).ToString("N") + " Required";
					}
				}
			}
		}
		// This is independent of the car-panel block, so both run if both panels happen to be
		// active.
		if (sceneSelectUI_Panel.activeSelf)
		{
			if (GlobalControl.Instance.gameData.language == "TR")
			{
				selectSceneButton.GetComponentInChildren<Text>().text = "Sahneyi Seç";
				sceneToCarBackButton.GetComponentInChildren<Text>().text = "Geri";
				sceneAvailableText.text = "Açık";
			}
			else
			{
				selectSceneButton.GetComponentInChildren<Text>().text = "Choose Scene";
				sceneToCarBackButton.GetComponentInChildren<Text>().text = "Back";
				sceneAvailableText.text = "Unlocked";
			}

			// Same boundary rule as the car buttons. NextSceneButton_Click and
			// PreviousSceneButton_Click rely on these flags to stay within 0 to totalSceneCount -
			// 1.
			if (GlobalControl.Instance.gameData.currentSceneIndex == GlobalControl.Instance.gameData.totalSceneCount - 1)
			{
				nextSceneButton.interactable = false;
			}
			else
			{
				nextSceneButton.interactable = true;
			}
			if (GlobalControl.Instance.gameData.currentSceneIndex == 0)
			{
				previousSceneButton.interactable = false;
			}
			else
			{
				previousSceneButton.interactable = true;
			}
			// Scene index 0 shows no info line. Every other scene shows the bonus text.
			if (GlobalControl.Instance.gameData.currentSceneIndex == 0)
			{
				sceneInfoText.text = string.Empty;
			}
			else
			{
				if (GlobalControl.Instance.gameData.language == "TR")
				{
					sceneInfoText.text = "1,5x Para Bonusu";
				}
				else
				{
					sceneInfoText.text = "1,5x Money Bonus";
				}
			}



			// Loops over the textures to find the current index. If currentSceneIndex is beyond
			// sceneTVTexturesList, the name and TV texture keep their previous values.
			// sceneDataList must cover every index that has a texture.
			for (int i = 0; i < sceneTVTexturesList.Count; i++)
			{
				if (i == GlobalControl.Instance.gameData.currentSceneIndex)
				{
					if (GlobalControl.Instance.gameData.language == "TR")
					{
						sceneNameText.text = GlobalControl.Instance.gameData.sceneDataList[i].sceneNameTR;
					}
					else
					{
						sceneNameText.text = GlobalControl.Instance.gameData.sceneDataList[i].sceneNameENG;
					}
					sceneTVRenderer.material.mainTexture = sceneTVTexturesList[i];
				}
			}
		}

	}

	/// <summary>
	/// Swaps the garage camera for the scene-select camera and swaps the panels. Turning off the
	/// car panel stops Update's car-panel block.
	/// </summary>
	public void ChooseCarButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		cameraController.gameObject.SetActive(false);
		sceneSelectCamera.SetActive(true);
		carSelectUI_Panel.SetActive(false);
		sceneSelectUI_Panel.SetActive(true);
	}
	/// <summary>
	/// Reverses ChooseCarButton_Click in mirror order, so the car camera and car panel return with
	/// the current selection intact.
	/// </summary>
	public void SceneToCarBackButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		sceneSelectCamera.SetActive(false);
		cameraController.gameObject.SetActive(true);
		sceneSelectUI_Panel.SetActive(false);
		carSelectUI_Panel.SetActive(true);
	}
	/// <summary>
	/// Deducts the price and clears the lock only when money is at least the price; otherwise only
	/// the click sound plays. For example, 60000 money and a 50000 price leaves 10000 and an
	/// unlocked car, then saves.
	/// </summary>
	public void UnlockCarButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		if (GlobalControl.Instance.gameData.currentPlayerData.currentMoney >= GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].price)
		{
			GlobalControl.Instance.gameData.currentPlayerData.currentMoney -= GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].price;
			GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].isLocked = false;
			GlobalControl.Instance.SaveGameData();
		}

	}
	/// <summary>
	/// Increments with no bounds check; the limit comes from Update disabling the button at the
	/// last car. Saving on every step keeps the selected car across sessions.
	/// </summary>
	public void NextCarButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		GlobalControl.Instance.gameData.currentCarIndex++;
		GlobalControl.Instance.SaveGameData();

	}
	/// <summary>
	/// Decrements with no bounds check; Update disables the button at index 0.
	/// </summary>
	public void PreviousCarButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		GlobalControl.Instance.gameData.currentCarIndex--;
		GlobalControl.Instance.SaveGameData();

	}
	/// <summary>
	/// Bounded only by the interactable flag that Update sets from totalSceneCount.
	/// </summary>
	public void NextSceneButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		GlobalControl.Instance.gameData.currentSceneIndex++;
		GlobalControl.Instance.SaveGameData();

	}
	/// <summary>
	/// Bounded only by the interactable flag that Update sets at scene index 0.
	/// </summary>
	public void PreviousSceneButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		GlobalControl.Instance.gameData.currentSceneIndex--;
		GlobalControl.Instance.SaveGameData();

	}
	/// <summary>
	/// Used from the first-run language panel: stores "TR", saves, calls GlobalControl's login
	/// routine with playFabTitleId, and then reveals the car panel.
	/// </summary>
	public void TRLangSelectButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		GlobalControl.Instance.gameData.language = "TR";
		GlobalControl.Instance.SaveGameData();
		GlobalControl.Instance.LoginWithAndroidDeviceID_First(GlobalControl.Instance.playFabTitleId);
		languageSelect_Panel.SetActive(false);
		carSelectUI_Panel.SetActive(true);
	}
	/// <summary>
	/// English twin of TRLangSelectButton_Click; the steps run in the same order, with "ENG" stored
	/// instead.
	/// </summary>
	public void ENGLangSelectButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		GlobalControl.Instance.gameData.language = "ENG";
		GlobalControl.Instance.SaveGameData();
		GlobalControl.Instance.LoginWithAndroidDeviceID_First(GlobalControl.Instance.playFabTitleId);
		languageSelect_Panel.SetActive(false);
		carSelectUI_Panel.SetActive(true);
	}
	/// <summary>
	/// Build index is scene index plus 2, so scene index 0 loads build scene 2. Playable scenes
	/// must sit in build settings from index 2, in the same order as sceneDataList.
	/// </summary>
	public void ChooseSceneButton_Click()
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		SceneManager.LoadScene(GlobalControl.Instance.gameData.currentSceneIndex + 2);
	}
	/// <summary>
	/// bodyPaintIndex comes from the colour button and must be valid in bodyPaintTexturesList. This
	/// method stores it in gameData without calling SaveGameData, so it is written out on the next
	/// save.
	/// </summary>
	public void ChooseCarColorButton_Click(int bodyPaintIndex)
	{
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].bodyPaintTextureIndex = bodyPaintIndex;

		// Uses the same slot rule as Start: car 3 paints material slot 5, and all other cars paint
		// slot 0.
		if (GlobalControl.Instance.gameData.currentCarIndex == 3)
		{
			carBodyPaintRenderersList[GlobalControl.Instance.gameData.currentCarIndex].materials[5].mainTexture = GlobalControl.Instance.bodyPaintTexturesList[GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].bodyPaintTextureIndex];
		}
		else
		{
			carBodyPaintRenderersList[GlobalControl.Instance.gameData.currentCarIndex].materials[0].mainTexture = GlobalControl.Instance.bodyPaintTexturesList[GlobalControl.Instance.gameData.carDataList[GlobalControl.Instance.gameData.currentCarIndex].bodyPaintTextureIndex];
		}
	}

	//HINT: Language Change Button
	public void ChangeLanguage_Button()
	{
		// Toggles the language: "TR" becomes "ENG", and any other value becomes "TR". It saves
		// immediately, and Update relabels the UI on the next frame.
		GameObject.Find("ButtonClickSFX").GetComponent<AudioSource>().Play();
		if (GlobalControl.Instance.gameData.language == "TR")
		{
			GlobalControl.Instance.gameData.language = "ENG";
			GlobalControl.Instance.SaveGameData();
		}
		else
		{
			GlobalControl.Instance.gameData.language = "TR";
			GlobalControl.Instance.SaveGameData();
		}
	}
}
