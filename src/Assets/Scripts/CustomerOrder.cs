/*
 * Pairs an ordered weapon type with how long the client will wait for it.
 */
using UnityEngine;

public class CustomerOrder {
    public ForgeMaterial.TYPE orderedWeapon;
    public float orderTime = Constants.sredniCzasZamowienia; //czas oczekiwania na zamowienie
    public CustomerOrder(ForgeMaterial.TYPE weapon) { orderedWeapon = weapon; }
}
