/*
 * Shows a prefab for the single material in a stand's materialOut slot, such as the customer
 * ladder. It spawns the prefab when the slot fills and destroys it when the slot empties. While
 * the material stays, the prefab fades with its remaining life.
 */
using UnityEngine;

public class CustomerLadderAnimationController : MonoBehaviour {
    StandBase standController;
    GameObject materialPrefab;
    bool hasForgeMaterial = false;

    // Use this for initialization
    void Start () {
        standController = this.gameObject.GetComponent<StandBase>();
    }

    // Update is called once per frame
    void Update () {
        if (!hasForgeMaterial && standController.materialOut != null)
        {
            SpawnPrefab();
            hasForgeMaterial = true;
        }
        else if (hasForgeMaterial && standController.materialOut == null)
        {
            RemovePrefab();
            hasForgeMaterial = false;
        }

        if (standController.materialOut != null && materialPrefab != null) {
            Color tempColor = materialPrefab.GetComponentInChildren<Renderer>().material.color;
            // Alpha runs from 0.3 at no life to 1.0 at full life.
            tempColor.a = 0.3f + 0.7f * standController.materialOut.GetHP();
            materialPrefab.GetComponentInChildren<Renderer>().material.color = tempColor;
        }
    }

    /// <summary>
    /// Dodaje prefaba materiału
    /// </summary>
    private void SpawnPrefab() {
        // The prefab name is the material type's enum name.
        string prefabName = standController.materialOut.materialType.ToString();

        GameObject prefab = (GameObject)Resources.Load(prefabName, typeof(GameObject));
        materialPrefab = Instantiate(prefab, this.gameObject.transform.position + new Vector3(0, 1, 0),
                        Quaternion.identity) as GameObject;
        materialPrefab.transform.parent = this.gameObject.transform;
    }

    private void RemovePrefab()
    {
        Destroy(materialPrefab);
    }
}
