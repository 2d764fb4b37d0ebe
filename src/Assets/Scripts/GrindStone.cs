/*
 * A stand that sharpens a single blunt weapon. AddMaterial accepts only the four blunt types, and
 * only while no work has been done. Each StartAction counts one step, plays the sharpening sound
 * and starts a timed production run. A blunt shuriken becomes a shuriken after one step; katana,
 * naginata and no-dashi need two. The input is then destroyed and materialOut is set. While idle,
 * Update drops materials flagged killMe, and it advances the timer every frame.
 */
using UnityEngine;

public class GrindStone : StandBase {

	/// <summary>
	/// Number of StartAction steps on the current input; set back to 0 when an output is made or
	/// the input is removed.
	/// </summary>
	int amountOfWork = 0;
	
	public override void Start()
    {
        base.Start();
		// Set after base.Start so the grindstone holds only one input at a time.
		MaterialsCountMax = 1;
    }
	
	public override void Update()
    {
		// usuwanie materialu wejsciowego pod koniec produkcji
		if( !inProduction)
		{
			// Iterates backward so RemoveAt does not shift entries still to be visited.
			for( int i = materialsIn.Count-1; i > -1; i-- )
			{
				if(materialsIn[i].killMe)
				{
					materialsIn[i]=null;
					materialsIn.RemoveAt(i);
					amountOfWork = 0;
				}
			}
			
			if(materialOut != null && materialOut.killMe)
			{
				materialOut = null;
			}
		}
		
		// The run length is reassigned every frame from Constants.czasOstrzenia before the timer
		// advances.
		productionTimeTotal = Constants.czasOstrzenia;
        UpdateProduction(Time.deltaTime);  
    }

	public override bool AddMaterial(ForgeMaterial material)
    {
		Debug.Log ("GrindStone AddMaterial " + 
			((material.materialType.Equals(ForgeMaterial.TYPE.KATANA_BLUNT)
				|| material.materialType.Equals(ForgeMaterial.TYPE.NAGINATA_BLUNT)
				|| material.materialType.Equals(ForgeMaterial.TYPE.NODASHI_BLUNT)
				|| material.materialType.Equals(ForgeMaterial.TYPE.SHIRUKEN_BLUNT)) && amountOfWork == 0));

        // Short-circuit evaluation runs base.AddMaterial, which appends and plays the accept
        // sound, only after the type and amountOfWork checks pass; a rejected type returns false
        // silently.
        return    (   material.materialType.Equals(ForgeMaterial.TYPE.KATANA_BLUNT)
			|| material.materialType.Equals(ForgeMaterial.TYPE.NAGINATA_BLUNT)
			|| material.materialType.Equals(ForgeMaterial.TYPE.NODASHI_BLUNT)
			|| material.materialType.Equals(ForgeMaterial.TYPE.SHIRUKEN_BLUNT))
                && amountOfWork == 0
                && base.AddMaterial(material);
    }

    public override void StartAction()
    {
		// With nothing loaded, StopProduction ends any running timer and no step is counted.
		if( materialsIn.Count == 0 )
		{
			Debug.Log ("GrindStone Empty");
			StopProduction();
			return;
		}
		
		Debug.Log ("GrindStone Start Action " + amountOfWork);

        amountOfWork += 1;
        SoundController.playSound(SoundController.ostrzenie);
        // The timer starts before the result check, so it also runs on the step that produces the
        // output.
        base.StartProduction();
		
		
		// Example: a blunt shuriken gives amountOfWork 1 on the first call and yields at once; a
		// blunt katana gives 1 with no output, then 2 on the second call and yields a katana.
		if( amountOfWork == 1 && materialsIn[0].materialType.Equals(ForgeMaterial.TYPE.SHIRUKEN_BLUNT))
		{
			materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.SHURIKEN);
			Reset();
			Debug.Log ("GrindStone Powstał Shuriken");
			return;
		}
		
		if( amountOfWork == 2 )
		{
			if( materialsIn[0].materialType.Equals(ForgeMaterial.TYPE.KATANA_BLUNT))
			{
				materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.KATANA);
				Reset();
				Debug.Log ("GrindStone Powstała katana");
			}
			else if( materialsIn[0].materialType.Equals(ForgeMaterial.TYPE.NAGINATA_BLUNT))
			{
				materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.NAGINATA);
				Reset();
				Debug.Log ("GrindStone Powstała Naginata");
			}
			else if( materialsIn[0].materialType.Equals(ForgeMaterial.TYPE.NODASHI_BLUNT))
			{
				materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.NODASHI);
				Reset();
				Debug.Log ("GrindStone Powstało No-dashi");
			}
		}
    }
	
	/// <summary>
	/// Destroys each input through ForgeMaterialsController, empties the list and zeroes the step
	/// count, so the next AddMaterial passes the amountOfWork check.
	/// </summary>
	void Reset()
	{
		foreach (ForgeMaterial mat in materialsIn) {
			ForgeMaterialsController.Instance.DestroyMaterial(mat);
		}
		materialsIn.Clear();
		amountOfWork = 0;
	}
}
