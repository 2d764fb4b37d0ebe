/*
 * Mirrors a stand's materials as scene objects. Each frame it compares its own record with the
 * stand's materialOut and materialsIn. It spawns or removes at most one input prefab per frame, so
 * it can take several frames to catch up. Input prefabs are matched to materials by id through two
 * parallel lists. Every shown material fades as its life runs down.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnvilAnimationController : MonoBehaviour {
    StandBase standController;
    GameObject outMaterialPrefab;
    List<GameObject> inMaterialPrefabs;
    /// <summary>
    /// Kept index for index with inMaterialPrefabs: entry i holds the material id that prefab i
    /// shows.
    /// </summary>
    List<int> inMaterialIds;
    bool hasOutForgeMaterial = false;
    /// <summary>
    /// Counts the input prefabs created so far; it is compared with materialsIn.Count to spot
    /// additions and removals.
    /// </summary>
    int inForgeMaterialsCount = 0;

    // Use this for initialization
    void Start () {
        standController = this.gameObject.GetComponent<StandBase>();
        inMaterialPrefabs = new List<GameObject>();
        inMaterialIds = new List<int>();
    }

    // Update is called once per frame
    void Update () {
        //out
        if (!hasOutForgeMaterial && standController.materialOut != null)
        {
            SpawnPrefab(standController.materialOut.materialType, true, 0);
            hasOutForgeMaterial = true;
        }
        else if(hasOutForgeMaterial && standController.materialOut == null)
        {
            RemovePrefab(true);
            hasOutForgeMaterial = false;
        }

        //in
        if (inForgeMaterialsCount < standController.materialsIn.Count) {
            // Adding assumes the new material is the last in materialsIn.
            SpawnPrefab(standController.materialsIn[standController.materialsIn.Count - 1].materialType,
                false, standController.materialsIn[standController.materialsIn.Count - 1].id);
            inForgeMaterialsCount++;
        }
        else if (inForgeMaterialsCount > standController.materialsIn.Count) {
            RemovePrefab(false);
            inForgeMaterialsCount--;
        }
        if (standController.materialsIn.Count > 0) {
            for (int i = 0; i < standController.materialsIn.Count; i++) {
                GameObject matObj = getInPrefabById(standController.materialsIn[i].id);
                if (matObj != null) {
                    Color tempColor = matObj.GetComponentInChildren<Renderer>().material.color;
                    // Alpha runs from 0.3 at no life to 1.0 at full life; at half life it is 0.3 +
                    // 0.7 * 0.5 = 0.65.
                    tempColor.a = 0.3f + 0.7f * standController.materialsIn[i].GetHP();
                    matObj.GetComponentInChildren<Renderer>().material.color = tempColor;
                }
            }
        }

        if (standController.materialOut != null && outMaterialPrefab != null) {
            Color tempColor = outMaterialPrefab.GetComponentInChildren<Renderer>().material.color;
            tempColor.a = 0.3f + 0.7f * standController.materialOut.GetHP();
            outMaterialPrefab.GetComponentInChildren<Renderer>().material.color = tempColor;
        }

        if (standController.inProduction) {
        }
    }

    /// <summary>
    /// Dodaje prefaba materiału
    /// </summary>
    private void SpawnPrefab(ForgeMaterial.TYPE matType, bool isOut, int matId) {
        // The prefab is loaded from Resources by the enum name, so a prefab must exist under each
        // material type's name.
        string prefabName = matType.ToString();

        GameObject prefab = (GameObject)Resources.Load(prefabName, typeof(GameObject));
        if (isOut)
        {
            outMaterialPrefab = Instantiate(prefab, this.gameObject.transform.position + new Vector3(0, 1, 0),
                            Quaternion.identity) as GameObject;
            outMaterialPrefab.transform.parent = this.gameObject.transform;
        }
        else
        {
            inMaterialIds.Add(matId);
            // Input prefabs are spaced 0.3 apart along x from -0.6: the first at -0.6, then -0.3,
            // 0 and 0.3.
            inMaterialPrefabs.Add(Instantiate(prefab, this.gameObject.transform.position + new Vector3(-0.6f + 0.3f * inMaterialPrefabs.Count, 1, 0),
                            Quaternion.identity) as GameObject);
            inMaterialPrefabs[inMaterialPrefabs.Count - 1].transform.parent = this.gameObject.transform;
        }
    }

    private void RemovePrefab(bool isOut)
    {
        if (isOut)
        {
            Destroy(outMaterialPrefab);
        }
        else
        {
            // Looks for the first tracked id that is no longer in materialsIn. If every id is
            // still present, index stays 0 and the oldest prefab is removed.
            int index = 0;
            for (int j = 0; j < inMaterialIds.Count; j++) {
                bool found = false;
                for (int i = 0; i < standController.materialsIn.Count; i++)
                {
                    if(inMaterialIds[j] == standController.materialsIn[i].id) {
                        found = true;
                        break;
                    }
                }
                if (!found) {
                    index = j;
                    break;
                }
            }
            GameObject temp = inMaterialPrefabs[index];
            inMaterialPrefabs.RemoveAt(index);
            inMaterialIds.RemoveAt(index);
            Destroy(temp);
        }
    }

    /// <summary>
    /// Linear search over the tracked ids. Returns null when the id has no prefab yet, which the
    /// fade loop skips.
    /// </summary>
    private GameObject getInPrefabById(int id) {
        for (int i = 0; i < inMaterialIds.Count; i++) {
            if(inMaterialIds[i] == id) {
                return inMaterialPrefabs[i];
            }
        }
        return null;
    }
}
