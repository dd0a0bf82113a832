/*
 * Each frame, sets isAvailableToBuy to whether the PlayerInfo on the SCRIPTS object holds at least
 * this vehicle's price; e.g. 500 money and price 500 gives true.
 */
using UnityEngine;

public class VehicleInfo : MonoBehaviour
{
	public bool isAvailable, isAvailableToBuy;
	public string vehicleName;
	public int price, horsePower;

	public Material colorMat;
	public PlayerInfo playerInfo;

	void Start()
    {
        playerInfo = GameObject.Find("SCRIPTS").GetComponent<PlayerInfo>();
    }

    void Update()
    {
		if (playerInfo.totalMoney >= price)
		{
			isAvailableToBuy = true;
		}
		else
		{
			isAvailableToBuy = false;
		}
	}
}
