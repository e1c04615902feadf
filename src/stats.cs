using UnityEngine;

/// <summary>
/// The four stats, each 0..100 and 50 at the start. curPerEnergy and curPerHealth are energy and
/// health as a fraction of 100.
/// </summary>
public class stats : MonoBehaviour
{
    public static stats instance;
    public float curEnergy = 50;
    public float curKarma = 50;
    public float curHealth = 50;
    public float curWildlife = 50;
    public float curPerEnergy = 0.5f;
    public float curPerHealth = 0.5f;

    private void Awake()
    {
        instance = this;
    }

    public void setEnergy(float change)
    {
        curEnergy = curEnergy + change;
        curPerEnergy = curEnergy / 100;
    }

    public void setKarma(float change)
    {
        curKarma = curKarma + change;
    }

    public void setHealth(float change)
    {
        curHealth = curHealth + change;
        curPerHealth = curHealth / 100;
    }

    public void setWildlife(float change)
    {
        curWildlife = curWildlife + change;
    }

    /// <summary>
    /// A new run: all four stats back to 50.
    /// </summary>
    public void statsDeath()
    {
        curEnergy = 50;
        curKarma = 50;
        curHealth = 50;
        curWildlife = 50;
        curPerEnergy = 0.5f;
        curPerHealth = 0.5f;
    }
}
