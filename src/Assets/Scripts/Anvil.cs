/*
 * Runs the anvil stand, which turns up to four IRON pieces into a blunt blade. AddMaterial takes
 * IRON only until the first strike. Each StartAction is one strike: it counts the strike, starts
 * the forging timer and checks the piece count and strike count against a recipe. Update drops
 * pieces whose life has run out and drives the timer, with its length taken from
 * Constants.czasKucia.
 */
using UnityEngine;

public class Anvil : StandBase {

    private int amountOfWork = 0;

    public Anvil()
        : base()
    {
    }

    public override void Start() {
        base.Start();
        this.MaterialsCountMax = 4;
    }

    public override void Update() {
        // Dead pieces are only dropped between strikes, so the piece count cannot change while a
        // strike is timed.
        if (!inProduction) {
            for (int i = materialsIn.Count - 1; i > -1; i--) {
                if (materialsIn[i].killMe) {
                    materialsIn[i] = null;
                    materialsIn.RemoveAt(i);
                }
            }
            if (materialsIn.Count == 0) {
                amountOfWork = 0;
            }
            if (materialOut != null && materialOut.killMe) {
                materialOut = null;
            }
        }
        productionTimeTotal = Constants.czasKucia;
        this.UpdateProduction(Time.deltaTime);
    }

    public override bool AddMaterial(ForgeMaterial material) {
        Debug.Log("ANVIL AddMaterial " + material.materialType + " | amountOfWork: " + amountOfWork + " | materialsIn.Count: " + materialsIn.Count);
        // Once amountOfWork is above zero no more iron is accepted, so the piece count chosen
        // before the first strike decides the recipe.
        return material.materialType.Equals(ForgeMaterial.TYPE.IRON) && materialsIn.Count < MaterialsCountMax && amountOfWork == 0 && base.AddMaterial(material);
    }

    public override void StartAction() {
        if (materialsIn.Count == 0 ) {
            StopProduction();
            Debug.Log("ANVIL Empty");
        }
        else {
            Debug.Log("ANVIL Start Action | amountOfWork: " + amountOfWork + " | materialsIn.Count: " + materialsIn.Count);
            // Recipes by piece count and strikes: 1 piece and 1 strike gives SHIRUKEN_BLUNT, 2 and
            // 2 gives KATANA_BLUNT, 3 and 2 gives NAGINATA_BLUNT, 4 and 3 gives NODASHI_BLUNT. For
            // example, with three irons the first strike sets amountOfWork to 1 and nothing is
            // made; the second strike makes it 2 and the naginata appears.
            amountOfWork++;
            SoundController.playSound(SoundController.kucie);
            base.StartProduction();


            if (materialsIn.Count == 1) {
                materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.SHIRUKEN_BLUNT);
                Reset();
            }
            else if (materialsIn.Count == 2 && amountOfWork == 2) {
                materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.KATANA_BLUNT);
                Reset();
            }
            else if (materialsIn.Count == 3 && amountOfWork == 2) {
                materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.NAGINATA_BLUNT);
                Reset();
            }
            else if (materialsIn.Count == 4 && amountOfWork == 3) {
                materialOut = ForgeMaterialsController.Instance.SpawnMaterial(ForgeMaterial.TYPE.NODASHI_BLUNT);
                Reset();
            }
        }
    }

    /// <summary>
    /// Removes the used pieces from the materials controller as well as from this stand, so they
    /// stop ageing, and makes the anvil accept iron again.
    /// </summary>
    private void Reset() {
        foreach (ForgeMaterial material in materialsIn) {
            ForgeMaterialsController.Instance.DestroyMaterial(material);
        }
        materialsIn.Clear();
        amountOfWork = 0;
        Debug.Log("Anvil Reset | amountOfWork: " + amountOfWork);
    }
}
