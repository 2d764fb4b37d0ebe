/*
 * Mirrors the StandBase on the same GameObject with visible prefab instances. Each frame, Update
 * compares its own counters with the stand's materialOut and materialsIn, spawns or destroys at
 * most one input prefab and toggles the output prefab, then fades each prefab by its material's
 * HP. Input prefabs are kept in a list parallel to inMaterialIds, so a material id finds its
 * object. Start must run before Update, because it fetches the stand and creates both lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class FurnaceAnimationController : MonoBehaviour {

	private StandBase standController;
	private GameObject outMaterialPrefab;
	private List<GameObject> inMaterialPrefabs;
	/// <summary>
	/// inMaterialIds[i] is the id of the material shown by inMaterialPrefabs[i]; both lists are
	/// appended and removed at the same index to stay aligned.
	/// </summary>
	private List<int> inMaterialIds;
	
	private bool hasOutForgeMaterial = false;
	private int inForgeMaterialsCount = 0;
	
	// Use this for initialization
	void Start () {
		standController = base.gameObject.GetComponent<StandBase>();

		inMaterialPrefabs = new List<GameObject>();
		inMaterialIds = new List<int>();
	}
	
	// Update is called once per frame
	void Update () {
		// The output prefab changes only when materialOut goes from null to set or back, tracked
		// by hasOutForgeMaterial.
		if( !hasOutForgeMaterial && standController.materialOut != null )
		{
			SpawnPrefab(standController.materialOut.materialType, true, 0);
			hasOutForgeMaterial = true;
		}
		else if( hasOutForgeMaterial && standController.materialOut == null )
		{
			RemovePrefab(true);
			hasOutForgeMaterial = false;
		}

		// Only one input prefab is added or removed per frame, so several materials arriving
		// together appear over successive frames; a newly counted material is taken to be the last
		// entry of materialsIn.
		if( inForgeMaterialsCount < standController.materialsIn.Count )
		{
			SpawnPrefab(standController.materialsIn[standController.materialsIn.Count-1].materialType, false, standController.materialsIn[standController.materialsIn.Count-1].id);
			inForgeMaterialsCount++;
		}
		else if( inForgeMaterialsCount > standController.materialsIn.Count)
		{
			RemovePrefab(false);
			inForgeMaterialsCount--;
		}
		
		if( standController.materialsIn.Count > 0 )
		{
			for(int i = 0; i < standController.materialsIn.Count; i++)
			{
				GameObject obj = getInPrefabById(standController.materialsIn[i].id);
				if( obj != null ) {
					Color c = obj.GetComponentInChildren<Renderer>().material.color;
					// Alpha maps HP linearly onto a 0.3 floor: HP 0 gives 0.3, HP 0.5 gives 0.3 +
					// 0.35 = 0.65, HP 1 gives 1.0.
					c.a = 0.3f + 0.7f*standController.materialsIn[i].GetHP();
					obj.GetComponentInChildren<Renderer>().material.color = c;
				}
			}
		}

		if( standController.materialOut != null && outMaterialPrefab != null) {
			Color c = outMaterialPrefab.GetComponentInChildren<Renderer>().material.color;
			c.a = 0.3f + 0.7f*standController.materialOut.GetHP();
			outMaterialPrefab.GetComponentInChildren<Renderer>().material.color = c;
		}	
	}
	
	void SpawnPrefab(ForgeMaterial.TYPE matType, bool isOut, int matId)
	{
		// The prefab resource is named after the enum value, so TYPE KATANA loads the resource
		// "KATANA".
		string resourceName = matType.ToString();
		GameObject prefab = (GameObject)Resources.Load(resourceName, typeof(GameObject));
		if(isOut)
		{
			outMaterialPrefab = GameObject.Instantiate(prefab, base.gameObject.transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity) as GameObject;
			outMaterialPrefab.transform.parent = base.gameObject.transform;
		}
		else
		{
			inMaterialIds.Add (matId);
			// Input prefabs are spaced by the current list count in 0.3 steps from x -0.6: the
			// first at -0.6, the second at -0.3, the third at 0.0.
			inMaterialPrefabs.Add (GameObject.Instantiate(prefab, base.gameObject.transform.position + new Vector3(-0.6f + 0.3f*inMaterialPrefabs.Count, 1f, 0f), Quaternion.identity) as GameObject);
			inMaterialPrefabs[inMaterialPrefabs.Count-1].transform.parent = base.gameObject.transform;
		}
	}
	
	void RemovePrefab(bool isOut)
	{
		if(isOut)
			GameObject.Destroy(outMaterialPrefab);
		else
		{
			int index = 0;
			for(int i = 0; i < standController.materialsIn.Count; i++)
			{
				bool found = false;
				for(int j = 0; j < inMaterialIds.Count; j++)
				{
					if( inMaterialIds[j] == standController.materialsIn[i].id )
					{
						found = true;
						break;
					}
					index = j;
				}
				if( !found )
					break;
			}
			GameObject toRemove = inMaterialPrefabs[index];
			// Removing from both lists at the same index keeps ids and prefabs paired.
			inMaterialPrefabs.RemoveAt(index);
			inMaterialIds.RemoveAt(index);
			GameObject.Destroy(toRemove);
		}
	}
	
	/// <summary>
	/// Linear search by material id; returns null when no prefab is tracked for that id, and Update
	/// then skips the fade.
	/// </summary>
	GameObject getInPrefabById(int id)
	{
		for(int i = 0; i < inMaterialIds.Count; i++) {
			if( inMaterialIds[i] == id )
				return inMaterialPrefabs[i];
		}
		
		return null;
	}
}
