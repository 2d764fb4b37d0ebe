/*
 * Holds shared tuning values as statics: stand timings, client order time, character movement, and
 * the two order lists ClientSpawner uses for its waves. liveTimes gives each material type its
 * lifetime in seconds. ForgeMaterialsController.SpawnMaterial reads it, so it is empty until this
 * Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Constants : MonoBehaviour {
    public static float czasStopieniaZelaza = 3; //czas topienia surowego żelaza
    public static float czasDoSpaleniaZelaza = 6; //po tym czasie zelazo się spali
    public static float czasDoWystudzenia = 15; //czas do wystudzenia przegrzanego żelaza
    public static float czasKucia = 2f;
    public static float czasOstrzenia = 1;

    /// <summary>
    /// Default orderTime for every CustomerOrder, and so how long a queued client waits.
    /// </summary>
    public static float sredniCzasZamowienia = 10f; //sredni czas na obsluzenie zamowienia przez klienta

    public static float characterMoveTime = 0.2f;
    public static Vector3 characterStandOffset = new Vector3(0,0,-0.1f);
    public static Dictionary<ForgeMaterial.TYPE, float> liveTimes;

    /// <summary>
    /// Each list is one shared instance; ClientSpawner assigns these lists directly and does not
    /// copy them.
    /// </summary>
    public static List<CustomerOrder> predefinedOrders1 = new List<CustomerOrder>()
    {
        new CustomerOrder(ForgeMaterial.TYPE.SHURIKEN),
        new CustomerOrder(ForgeMaterial.TYPE.KATANA),
        new CustomerOrder(ForgeMaterial.TYPE.NAGINATA),
    };

    public static List<CustomerOrder> predefinedOrders2 = new List<CustomerOrder>()
    {
        new CustomerOrder(ForgeMaterial.TYPE.SHURIKEN),
        new CustomerOrder(ForgeMaterial.TYPE.KATANA),
        new CustomerOrder(ForgeMaterial.TYPE.NAGINATA),
        new CustomerOrder(ForgeMaterial.TYPE.SHURIKEN),
        new CustomerOrder(ForgeMaterial.TYPE.SHURIKEN),
        new CustomerOrder(ForgeMaterial.TYPE.KATANA),
        new CustomerOrder(ForgeMaterial.TYPE.NODASHI),
        new CustomerOrder(ForgeMaterial.TYPE.NAGINATA),
        new CustomerOrder(ForgeMaterial.TYPE.KATANA),
        new CustomerOrder(ForgeMaterial.TYPE.NODASHI),
    };

	// Use this for initialization
	void Start () {
        // NONE has no entry, so spawning a NONE material would throw on the dictionary lookup.
        liveTimes = new Dictionary<ForgeMaterial.TYPE, float>();
        liveTimes.Add(ForgeMaterial.TYPE.IRON, 25);
        liveTimes.Add(ForgeMaterial.TYPE.KATANA, 25);
        liveTimes.Add(ForgeMaterial.TYPE.KATANA_BLUNT, 25);
        liveTimes.Add(ForgeMaterial.TYPE.NAGINATA, 25);
        liveTimes.Add(ForgeMaterial.TYPE.NAGINATA_BLUNT, 25);
        liveTimes.Add(ForgeMaterial.TYPE.NODASHI, 25);
        liveTimes.Add(ForgeMaterial.TYPE.NODASHI_BLUNT, 25);
        liveTimes.Add(ForgeMaterial.TYPE.SHURIKEN, 25);
        liveTimes.Add(ForgeMaterial.TYPE.SHIRUKEN_BLUNT, 25);
        // RAW_IRON lives 2 seconds. When its life runs out, ForgeMaterial turns it into
        // OVERHEATING_IRON, which Furnace then hands out.
        liveTimes.Add(ForgeMaterial.TYPE.RAW_IRON, 2);
        liveTimes.Add(ForgeMaterial.TYPE.OVERHEATING_IRON, 25);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
