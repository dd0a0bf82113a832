/*
 * Each frame, sets isAvailableToBuy to whether the GameInfo_GO object's totalMoney reaches this
 * vehicle's price; e.g. 499 money and price 500 gives false.
 */
using UnityEngine;

public class VehicleInfo_eltatec : MonoBehaviour
{
	public bool isAvailable, isAvailableToBuy;
	public string vehicleName;
	public int price, horsePower;

	public Material colorMat;
	public GameInfo_eltatec gameInfo;

	void Start()
	{
		gameInfo = GameObject.Find("GameInfo_GO").GetComponent<GameInfo_eltatec>();
	}

	void Update()
	{
		if (gameInfo.totalMoney >= price)
		{
			isAvailableToBuy = true;
		}
		else
		{
			isAvailableToBuy = false;
		}
	}
}
