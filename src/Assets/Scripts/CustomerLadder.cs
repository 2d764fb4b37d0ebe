/*
 * Counter stand where finished weapons are left for clients. It accepts only SHURIKEN, KATANA,
 * NAGINATA or NODASHI into its single materialOut slot, and takeLastItem hands the weapon's type
 * to a client.
 */
using System;
using UnityEngine;

public class CustomerLadder : StandBase {
    public GameController mainController;

    public CustomerLadder()
        : base()
    {
    }

    public override void Update() {
        for (int i = materialsIn.Count - 1; i > -1; i--) {
            if (materialsIn[i].killMe) {
                materialsIn[i] = null;
                materialsIn.RemoveAt(i);
            }
        }
        if (materialOut != null && materialOut.killMe) {
            materialOut = null;
        }
    }

    public override bool AddMaterial(ForgeMaterial material) {
        // Accepting replaces whatever is in the slot; CharacterMaterialController only hands over
        // when the slot is empty.
        if (material.materialType.Equals(ForgeMaterial.TYPE.SHURIKEN) ||
            material.materialType.Equals(ForgeMaterial.TYPE.KATANA) ||
            material.materialType.Equals(ForgeMaterial.TYPE.NAGINATA) ||
            material.materialType.Equals(ForgeMaterial.TYPE.NODASHI)) {
            Debug.Log("CustomerLadder AddMaterial " + material.materialType);
            materialOut = material;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Wykorzystywane przez klientów, zwraca ostatnie narzędzie na ladzie oraz czyści slot
    /// </summary>
    public ForgeMaterial.TYPE takeLastItem()
    {
        ForgeMaterial.TYPE temp;
        if (materialOut == null)
        {
            temp = ForgeMaterial.TYPE.NONE;
        }
        else
        {
            // Marking it in production stops its life from draining, so it is never removed as
            // dead.
            materialOut.inProduction = true;
            temp = materialOut.materialType;
        }
        // Returns NONE for an empty slot, which never matches an ordered weapon.
        materialOut = null;
        return temp;
    }
}
