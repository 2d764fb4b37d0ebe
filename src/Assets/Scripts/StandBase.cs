/*
 * Base class for stands: a capped input list, an output slot and a production timer. Subclasses
 * start a run from StartAction through StartProduction and call UpdateProduction each frame. The
 * run ends once productionTimeTotal seconds have accumulated, and StopProduction clears the
 * production flag on each input.
 */
using UnityEngine;
using System.Collections.Generic;

public class StandBase : MonoBehaviour {
	public List<ForgeMaterial> materialsIn;
	public ForgeMaterial materialOut;

	/// <summary>
	/// Default capacity of 10 inputs; subclasses lower it after base.Start, the grindstone to 1.
	/// </summary>
	public int MaterialsCountMax = 10;
	
	public float productionTimeTotal = 0;
	public float productionTimeCurrent = 0;
	public bool inProduction = false;

    /// <summary>
    /// materialsIn is null until Start runs, so reading this earlier throws NullReferenceException.
    /// </summary>
    public int MaterialsInCount
    {
        get { return this.materialsIn.Count; }
    }
	// Use this for initialization
	
	public virtual void Start () {
        this.materialsIn = new List<ForgeMaterial>();
	}
	
	// Update is called once per frame
	public virtual void Update () {	
	}

    public virtual bool AddMaterial(ForgeMaterial material)
    {
        // A full stand rejects with the error sound; otherwise the material is appended with the
        // accept sound.
        if (this.materialsIn.Count >= this.MaterialsCountMax)
        {
            SoundController.playSound(SoundController.bladZleWkladam);
            return false;
        }

        this.materialsIn.Add(material);
        SoundController.playSound(SoundController.dobrzeWkladam);
        return true;
    }

    protected void UpdateProduction(float deltaTime)
    {
        if (!inProduction)
        {
            return;
        }

        productionTimeCurrent += deltaTime;
        // The run stops on the first frame the sum reaches the total, so it can overshoot by up to
        // one frame's delta; a total of 0 stops on the first update.
        if (productionTimeCurrent >= productionTimeTotal)
        {
            StopProduction();
        }
    }

    public virtual void StartAction()
    {
    }

    /// <summary>
    /// Flags only the inputs present now and restarts the timer at zero; materials added later are
    /// not flagged.
    /// </summary>
    protected virtual void StartProduction()
    {
		foreach(ForgeMaterial matIn in materialsIn)
		{
			matIn.inProduction = true;
		}
        Debug.Log("StandBase StartProduction");
        this.inProduction = true;
        this.productionTimeCurrent = 0;
    }

    protected virtual void StopProduction()
    {
		foreach(ForgeMaterial matIn in materialsIn)
		{
			matIn.inProduction = false;
		}
        Debug.Log("StandBase StopProduction");
        this.inProduction = false;
        this.productionTimeCurrent = 0;
    }
}
