/*
 * Holds scene-wide references to the four stands and the client queue, and exposes itself through
 * a static Instance set in Start. Each frame it toggles pause on a P press and advances the client
 * queue while the customer ladder has an output material. On release of L, it also adds a katana
 * to the ladder.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
    public Anvil standAnvil;
    public Furnace standFurnace;
    public GrindStone standGrindStone;
    public CustomerLadder standCustomerLadder;
    
    public List<ClientController> clients = new List<ClientController>();
    public List<StandBase> Stands
    {
        get { return this._stands; }
    }
    public static GameController Instance
    {
        get { return _instance; }
    }

    private List<StandBase> _stands;
    private static GameController _instance;

	public bool gamePaused = false;
	bool keyLock = false;

    private void Start () {
        // Stands lists only the assigned stands, in the order furnace, anvil, grindstone, ladder;
        // it is null until Start runs.
        _stands = new List<StandBase>();
		if(standFurnace != null) _stands.Add(standFurnace);
		if(standAnvil != null) _stands.Add(standAnvil);
		if(standGrindStone != null) _stands.Add(standGrindStone);
		if(standCustomerLadder != null) _stands.Add(standCustomerLadder);

        // Instance stays null until this Start runs, so scripts reading it earlier get null.
        _instance = this;

		ocaleniNinja = 0;
		zabiciNinja = 0;
    }

	public int ocaleniNinja;
	public int zabiciNinja;

    void Update () {
		
		// keyLock makes a held P toggle pause only once; it clears when the key is released.
		if( !keyLock && Input.GetKey(KeyCode.P) ) {
			keyLock = true;
			TogglePause();
		}
		else if( keyLock && !Input.GetKey(KeyCode.P) ) {
			keyLock = false;
		}

		// For as long as materialOut stays set, one client leaves the queue per frame until the
		// queue is empty.
		if(standCustomerLadder.materialOut != null){
			if(clients.Count>0){
				moveQueue();
			}
		}
		if(Input.GetKeyUp(KeyCode.L)){
			ForgeMaterial material = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.KATANA);
			standCustomerLadder.AddMaterial(material);
		}
	}
	
	private void TogglePause() {
		if( gamePaused )
			Time.timeScale = 1.0f;
		else
			Time.timeScale = 0;
		// gamePaused is derived from the timeScale just set, so the flag and the clock cannot
		// disagree.
		gamePaused = Time.timeScale == 0;
		Debug.Log ("TogglePause " + gamePaused);
		
	}

	
	/// <summary>
	/// Calls goForIt on the front client and drops it; the caller must ensure the list is not
	/// empty.
	/// </summary>
	public void moveQueue(){
		clients[0].goForIt ();
		clients.RemoveAt(0);
	}
}
