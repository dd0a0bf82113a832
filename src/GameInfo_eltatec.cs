/*
 * Plain data holder: money, level, experience, selected car index, and vehicle and garage arrays.
 */
using UnityEngine;

public class GameInfo_eltatec : MonoBehaviour
{
	public string googlePlayId;
	public int totalMoney, lvl, exp;
	public int selectedCarIndex, carCountReal;

	public VehicleInfo_eltatec[] vehicleInfoArray;
	public GameObject[] garageCarsArray;
}
