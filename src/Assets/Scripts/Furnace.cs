/*
 * Furnace stand that holds one material at a time. A handed-in material is replaced by a new
 * RAW_IRON, and StartAction fills an empty furnace the same way. Once that raw iron turns into
 * OVERHEATING_IRON, Update spawns an overheated piece as output and empties the furnace.
 */
using System;
using UnityEngine;

public class Furnace : StandBase {
    public Furnace()
        : base()
    {
    }

    public override void Update() {
        //jeśli z pieca wyszło "przegrzane żelazo" to zwrócimy je
        if (materialsIn.Count > 0 && materialsIn[0].materialType == ForgeMaterial.TYPE.OVERHEATING_IRON) {
            materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.OVERHEATING_IRON);
            materialsIn.RemoveRange(0, materialsIn.Count);
            Debug.Log("FURNACE IRON READY");
        }
        //jeśli z wyjścia materiał sam uciekł "w sens" to kopnijmy go
        if (materialOut != null && materialOut.killMe) {
            materialOut = null;
        }
    }

    public override bool AddMaterial(ForgeMaterial material) {
        if (materialsIn.Count > 0) {
            Debug.Log("Furnace piec jest pełny");
            SoundController.playSound(SoundController.bladZleWkladam);
            return false;
        }
        else {
            // The handed-in material is discarded, whatever its type.
            ForgeMaterialsController.Instance.DestroyMaterial(material);
            materialsIn.Add(ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.RAW_IRON));
            SoundController.playSound(SoundController.dobrzeWkladam);
            return true;
        }
    }

    public override void StartAction() {
        if (materialsIn.Count == 0) {
            Debug.Log("Burn motherfucker, burn");
            materialsIn.Add(ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.RAW_IRON));
            SoundController.playSound(SoundController.ogienZPieca);
        }
    }
}
