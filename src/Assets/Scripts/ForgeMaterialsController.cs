using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds every live material and ages them once per frame.
/// </summary>
public class ForgeMaterialsController : MonoBehaviour {
    private List<ForgeMaterial> forgeMaterials; //materiały na scenie

    private static ForgeMaterialsController _instance;
    public static ForgeMaterialsController Instance
    {
        get { return _instance; }
    }

	// Use this for initialization
	void Start () {
        // Instance is set only in Start. Calls made from other Start methods may run before it
        // exists.
        _instance = this;
        forgeMaterials = new List<ForgeMaterial>();
    }
	
	// Update is called once per frame
	void Update () {
        UpdateMaterials(Time.deltaTime);
    }

    /// <summary>
    /// Wywołuje mechanizmy niszczenia materiału. Niszczy je gdy jest taki czas
    /// </summary>
    private void UpdateMaterials(float deltaTime) {
        // Loop backwards so RemoveAt does not skip entries. Removal only drops the list entry, so
        // holders must check killMe themselves.
        for (int i = forgeMaterials.Count - 1; i > -1; i--) {
            forgeMaterials[i].UpdateMaterialDestruction(Time.deltaTime);
            if (forgeMaterials[i].killMe) {
                forgeMaterials[i] = null;
                forgeMaterials.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Tworzy nowy element do zabawy
    /// </summary>
    public ForgeMaterial SpawnMaterial(ForgeMaterial.TYPE materialType)
    {
        Debug.Log("SpawnMaterial " + materialType);
        ForgeMaterial temp = new ForgeMaterial(materialType, Constants.liveTimes[materialType]);
        forgeMaterials.Add(temp);
        return temp;
    }

    /// <summary>
    /// Destruuje materiał
    /// </summary>
    public void DestroyMaterial(ForgeMaterial material) {
        // Matches by reference and removes every occurrence; an unknown material is ignored. life
        // is not touched, so holders do not see killMe.
        for (int i = forgeMaterials.Count - 1; i > -1; i--) {
            if (forgeMaterials[i] == material) {
                forgeMaterials[i] = null;
                forgeMaterials.RemoveAt(i);
            }
        }
    }
}
