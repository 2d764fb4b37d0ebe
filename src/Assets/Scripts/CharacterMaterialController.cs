/*
 * Handles the player's single material slot. Each frame it empties the slot once the held
 * material's life is gone, and keeps the player locked while the current stand produces. When
 * Space is released, the player is not moving or locked and the game is not paused, it does one of
 * three things at the stand picked by moveController.standIndex: start the stand's action, hand
 * over the held material, or take the stand's output.
 */
using UnityEngine;

/// <summary>
/// Kompontent obiektu sterowanego przez gracza, odpowiedzialny za zarządzanie produkcją
/// </summary>
public class CharacterMaterialController : MonoBehaviour {
    CharacterMoveController moveController;     //powiązany komponent

    public ForgeMaterial materialWSlocie;       //material w slocie
    
    /// <summary>
    /// Copied into moveController.lockActions each time it changes, so movement and actions lock
    /// together.
    /// </summary>
    bool lockActions = false;
    bool firstFrame = false;

	// Use this for initialization
	void Start () {
        moveController = this.gameObject.GetComponent<CharacterMoveController>();
    }
	
	// Update is called once per frame
	void Update () {
        if (firstFrame) {
            materialWSlocie = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.SHURIKEN);
            Debug.Log("mat: " + materialWSlocie.materialType);
            firstFrame = false;
        }

        if (materialWSlocie != null && materialWSlocie.killMe) {
            Debug.Log("PlayerBehaviour, material die " + materialWSlocie.materialType);
            materialWSlocie = null;
        }

        if (lockActions)
        {
            // While locked, the lock follows the stand's inProduction each frame and is released
            // when production ends.
            moveController.lockActions = lockActions = GameController.Instance.Stands[moveController.standIndex].inProduction;
        }

        if (!lockActions && !moveController.moving && Input.GetKeyUp(KeyCode.Space) && !GameController.Instance.gamePaused)
        {
            //każąc danej maszynie aby rozpoczęła działanie
            if (!GameController.Instance.Stands[moveController.standIndex].inProduction
                && materialWSlocie == null && GameController.Instance.Stands[moveController.standIndex].materialOut == null )
            {
                GameController.Instance.Stands[moveController.standIndex].StartAction();
                moveController.lockActions = lockActions = GameController.Instance.Stands[moveController.standIndex].inProduction;
            }
            //każąc maszynie aby zabrała płytkę
            else if (materialWSlocie != null &&
                GameController.Instance.Stands[moveController.standIndex].materialOut == null)
            {
                // The slot is only cleared when the stand accepts; a refused material stays in the
                // player's hands.
                if (GameController.Instance.Stands[moveController.standIndex].AddMaterial(materialWSlocie)) 
                    materialWSlocie = null;
            }
            //każąc maszynie aby wydała
            else if (materialWSlocie == null && moveController.standIndex !=3)
            {
                materialWSlocie = GameController.Instance.Stands[moveController.standIndex].materialOut;
                GameController.Instance.Stands[moveController.standIndex].materialOut = null;
                //remove hp from material when youre moving it is jus a raw iron
                if (materialWSlocie != null && materialWSlocie.materialType.Equals(ForgeMaterial.TYPE.OVERHEATING_IRON)) {
                    ForgeMaterialsController.Instance.DestroyMaterial(materialWSlocie);
                    materialWSlocie = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.IRON);
                }
                Debug.Log("PlayerBehaviour, picked up material: " + materialWSlocie.materialType);
            }
        }
	}

    private void LockPlayer()
    {
        lockActions = true;
        moveController.lockActions = true;
    }

    private void UnlockPlayer()
    {
        lockActions = false;
        moveController.lockActions = false;
    }

    /// <summary>
    /// Returns 0 or 1 (carrying or empty-handed) while moving or at stand 0 or 4, otherwise 2 when
    /// locked and 3 when idle.
    /// </summary>
    public int getAnimationName() {
        //biegnie
        if (moveController.moving || moveController.standIndex == 0 || moveController.standIndex == 4)
        {
            if (materialWSlocie != null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else //stoi
        {
            if (lockActions)
            {
                return 2;
            }
            else
            {
                return 3;
            }
        }
    }
}
