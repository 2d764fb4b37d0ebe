/*
 * Shows the materials of the StandBase on the same GameObject as prefab instances above it. Each
 * frame, Update compares its counters with materialOut and the materialsIn count, spawns or
 * destroys at most one prefab, and sets alpha from HP. Input prefabs are all placed at one spot
 * and tracked only by list position, with the last prefab matched to the last material. Start must
 * run first to fetch the stand and create the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrindStoneAnimationController : MonoBehaviour {

	private StandBase standController;
	private GameObject outMaterialPrefab;
	private List<GameObject> inMaterialPrefabs;
	
	private bool hasOutForgeMaterial = false;
	/// <summary>
	/// Number of input materials that already have a prefab.
	/// </summary>
	private int inForgeMaterialsCount = 0;
	
	// Use this for initialization
	void Start () {
		standController = base.gameObject.GetComponent<StandBase>();

		inMaterialPrefabs = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
		if( !hasOutForgeMaterial && standController.materialOut != null )
		{
			SpawnPrefab(standController.materialOut.materialType, true);
			hasOutForgeMaterial = true;
		}
		else if( hasOutForgeMaterial && standController.materialOut == null )
		{
			RemovePrefab(true);
			hasOutForgeMaterial = false;
		}

		// At most one change per frame; a newly counted material is taken to be the last entry of
		// materialsIn.
		if( inForgeMaterialsCount < standController.materialsIn.Count )
		{
			SpawnPrefab(standController.materialsIn[standController.materialsIn.Count-1].materialType, false);
			inForgeMaterialsCount++;
		}
		else if( inForgeMaterialsCount > standController.materialsIn.Count)
		{
			RemovePrefab(false);
			inForgeMaterialsCount--;
		}
		
		// Only the newest prefab is faded, using the HP of the last material: HP 0 gives alpha
		// 0.3, HP 1 gives 1.0.
		if( standController.materialsIn.Count > 0 && inMaterialPrefabs.Count > 0)
		{
			Color c = inMaterialPrefabs[inMaterialPrefabs.Count-1].GetComponentInChildren<Renderer>().material.color;
			c.a = 0.3f + 0.7f*standController.materialsIn[standController.materialsIn.Count-1].GetHP();
			inMaterialPrefabs[inMaterialPrefabs.Count-1].GetComponentInChildren<Renderer>().material.color = c;
		}
		
		if( standController.materialOut != null && outMaterialPrefab != null) {
			Color c = outMaterialPrefab.GetComponentInChildren<Renderer>().material.color;
			c.a = 0.3f + 0.7f*standController.materialOut.GetHP();
			outMaterialPrefab.GetComponentInChildren<Renderer>().material.color = c;
		}	
	}
	
	void SpawnPrefab(ForgeMaterial.TYPE matType, bool isOut)
	{
		string resourceName = matType.ToString();
		// The resource is loaded by the enum value's name.
		GameObject prefab = (GameObject)Resources.Load(resourceName, typeof(GameObject));
		if(isOut)
		{
			outMaterialPrefab = GameObject.Instantiate(prefab, base.gameObject.transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity) as GameObject;
			outMaterialPrefab.transform.parent = base.gameObject.transform;
		}
		else
		{
			// Every input prefab sits one unit above the stand's position.
			inMaterialPrefabs.Add(GameObject.Instantiate(prefab, base.gameObject.transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity) as GameObject);
			inMaterialPrefabs[inMaterialPrefabs.Count-1].transform.parent = base.gameObject.transform;
		}
	}
	
	void RemovePrefab(bool isOut)
	{
		if(isOut)
			GameObject.Destroy(outMaterialPrefab);
		else
		{
			// Removes the most recently spawned prefab, regardless of which material left the
			// stand.
			GameObject toRemove = inMaterialPrefabs[inMaterialPrefabs.Count-1];
			inMaterialPrefabs.RemoveAt(inMaterialPrefabs.Count-1);
			GameObject.Destroy(toRemove);
		}
	}
}
