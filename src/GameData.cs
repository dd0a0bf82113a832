/*
 * Plain data classes for game state: a root object with selection indices, sound and language
 * settings, the player's money, and lists of per-car and per-scene unlock and price data, all
 * public fields so Unity can serialize them together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]

public class GameData
{
    public int currentCarIndex;
    public int currentSceneIndex;
    public bool isAllSoundMuted;
    public bool isMusicMuted;
    public int totalCarCount;
    public int totalSceneCount;
    public string language;
    public PlayerData currentPlayerData;
    public List<CarData> carDataList;
    public List<SceneData> sceneDataList;
}

/// <summary>
/// Without [Serializable], Unity's serializer would skip this class's fields when nested inside
/// GameData.
/// </summary>
[Serializable]
public class PlayerData
{
    public int currentMoney;
}

[Serializable]
public class CarData
{
    public bool isLocked;
    public bool canUnlock;
    public string carName;
    public int price;
    public int power;
    public int bodyPaintTextureIndex;
}

[Serializable]
public class SceneData
{
    public bool isLocked;
    public bool canUnlock;
    public string sceneNameTR;
    public string sceneNameENG;
    public int price;
}
