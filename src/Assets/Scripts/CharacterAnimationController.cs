/*
 * Shows the material the player carries as a prefab above the character. It fades the prefab as
 * the material's life runs out, and each frame passes CharacterMaterialController's animation code
 * to the Animator's "state" integer.
 */
using UnityEngine;

public class CharacterAnimationController : MonoBehaviour {
    CharacterMoveController moveController;
    CharacterMaterialController materialController;
    Animator anim;

    GameObject materialPrefab;
    bool hasForgeMaterial = false;

	// Use this for initialization
	void Start () {
        moveController = this.gameObject.GetComponent<CharacterMoveController>();
        materialController = this.gameObject.GetComponent<CharacterMaterialController>();
        anim = this.gameObject.GetComponentInChildren<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        // The prefab is only created or destroyed when the slot changes between empty and full.
        if(!hasForgeMaterial && materialController.materialWSlocie != null)
        {
            SpawnPrefab();
            hasForgeMaterial = true;
        }
        else if (hasForgeMaterial && materialController.materialWSlocie == null)
        {
            RemovePrefab();
            hasForgeMaterial = false;
        }

        if (materialController.materialWSlocie != null && materialPrefab != null) {
            Color tempColor = materialPrefab.GetComponentInChildren<Renderer>().material.color;
            // Alpha is 0.3 + 0.7 * remaining life; a material with a quarter of its life left
            // gives 0.475.
            tempColor.a = 0.3f + 0.7f * materialController.materialWSlocie.GetHP();
            materialPrefab.GetComponentInChildren<Renderer>().material.color = tempColor;
        }

        // The integer comes from getAnimationName, which has four cases, 0 to 3.
        anim.SetInteger("state", materialController.getAnimationName());
    }

    /// <summary>
    /// Dodaje prefaba materiału
    /// </summary>
    private void SpawnPrefab() {
        string prefabName = materialController.materialWSlocie.materialType.ToString();

        GameObject prefab = (GameObject)Resources.Load(prefabName, typeof(GameObject));
        materialPrefab = Instantiate(prefab, this.gameObject.transform.position + new Vector3(0,1,0),
                        Quaternion.identity) as GameObject;
        materialPrefab.transform.parent = this.gameObject.transform;
    }

    private void RemovePrefab()
    {
        Destroy(materialPrefab);
    }
}
