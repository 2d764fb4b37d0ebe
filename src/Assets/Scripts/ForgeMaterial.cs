using UnityEngine;
using System;

/// <summary>
/// Reprezentuje materiał w systemie, jego typ oraz informację o żywotności
/// </summary>
public class ForgeMaterial
{
    public enum TYPE
    {
        NONE,
        RAW_IRON,
        OVERHEATING_IRON,
        IRON,
        SHIRUKEN_BLUNT,
        KATANA_BLUNT,
        NAGINATA_BLUNT,
        NODASHI_BLUNT,
        SHURIKEN,
        KATANA,
        NAGINATA,
        NODASHI
    }

    public ForgeMaterial.TYPE materialType;
    public int id = 0;

    float maxLifeTime = 0; //maksymalny czas życia
    float life = 0;        //czas życia

    public bool inProduction = false; //czy materiał jest częścią produkcji?

    public ForgeMaterial(ForgeMaterial.TYPE materialType, float maxLifeTime)
    {
        // A random id from 0 to 99999 is not guaranteed unique. Anvil visuals match input pieces
        // by this id.
        id = UnityEngine.Random.Range(0, 100000);
        this.materialType = materialType;
        this.maxLifeTime = maxLifeTime;
        this.life = maxLifeTime;
    }

    public bool killMe
    {
        // Expired once life is 0 or less. Destroy sets it to 0 for immediate expiry.
        get { return life <= 0; } //czy powinien zostać zabity
    }

    /// <summary>
    /// Metoda wołana na upływ czasu, redukuje czas życia elementu i uruchamia destrukcję
    /// w przypadku iron jako raw_iron, w przypadku innych nic się nie dzieje
    /// </summary>
    /// <param name="time">Czas jaki upłynął</param>
    public void UpdateMaterialDestruction(float time){
        //jeśli jest w produkcji to nie znika
        if (inProduction)
        {
        }
        //redukujemy czas życia o upływ czasu
        else
        {
            // Ages only while inProduction is false.
            life -= time;
            //jeśli jest do zniszczenia, i jest rodzaju iron to zmieniamy na 
            if (life <= 0)
            {
                Debug.Log("This material should be destroyed : " + materialType);
                // The type changes but life stays at or below 0. killMe remains true, so a holder
                // with the reference still sees the new type.
                if (materialType.Equals(TYPE.RAW_IRON))
                {
                    materialType = TYPE.OVERHEATING_IRON;
                }
            }
        }
    }

    /// <summary>
    /// Destruuje materiał natychmiastowo
    /// </summary>
    public void Destroy()
    {
        life = 0;
    }

    /// <summary>
    /// Zwraca ilość pozostałego życia 0...1
    /// </summary>
    public float GetHP() {
        // For example, 12.5 of 25 gives 0.5. The last frame's overshoot can push it below 0.
        return life / maxLifeTime;
    }
}
