using UnityEngine;

public class PlayerInfo : MonoBehaviour
{
    /// <summary>
    /// Unity fills these arrays from the inspector, so their order sets what each car index
    /// selects.
    /// </summary>
    public VehicleInfo_eltatec[] vehicleInfoArray;

    public GameObject[] garageCarsArray;

    public string googlePlayId;
    public int totalMoney;
    public int lvl;
    public int exp;
    /// <summary>
    /// Used as an index into the arrays above.
    /// </summary>
    public int selectedCarIndex;
    public int carCountReal;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
