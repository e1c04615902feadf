/*
 * Holds the player's coins, food, water and map flags as plain fields, and the items as
 * GameObjects whose active state is what the player holds. The single instance registers itself in
 * Awake, and the story calls the methods directly. Counts only grow, except coins, which useCoins
 * keeps from going below 0. The item fields are assigned from outside; the example scene sets them
 * by reflection, hidden.
 */
using UnityEngine;

/// <summary>
/// Coins, the food bag, water, the two maps and the items. Each item is a GameObject of the
/// inventory that is shown while the player holds it.
/// </summary>
public class InventoryNew : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the last InventoryNew added.
    /// </summary>
    public static InventoryNew instance;
    public int coinsAmount = 0;
    public int foodBag = 0;
    public int water = 0;
    public bool map1 = false;
    public bool map2 = false;
    public int mapPart1 = 0;
    public int mapPart2 = 0;

    public GameObject otherItem;
    public GameObject stone;
    public GameObject potionOfDeath;
    public GameObject potionOfLife;
    public GameObject spellOne;
    public GameObject spellTwo;
    public GameObject spStagMeat;
    public GameObject lostBook;

    private void Awake()
    {
        instance = this;
    }

    public void getCoins(int amount)
    {
        coinsAmount = coinsAmount + amount;
    }

    public void useCoins(int amount)
    {
        // Spending more than is held leaves 0, not a debt: with 1 coin, useCoins(3) gives Max(-2,
        // 0) = 0.
        coinsAmount = System.Math.Max(coinsAmount - amount, 0);
    }

    public void foodBagFill()
    {
        foodBag++;
    }

    public void waterFill()
    {
        water++;
    }

    /// <summary>
    /// The flag is what the screen lists as map1; the part counter is set to 1 with it.
    /// </summary>
    public void activateMap1()
    {
        map1 = true;
        mapPart1 = 1;
    }

    public void activateMap2()
    {
        map2 = true;
        mapPart2 = 1;
    }

    /// <summary>
    /// Items are only shown or hidden here, never created, so the GameObject must already be
    /// assigned.
    /// </summary>
    public void activateStone()
    {
        stone.SetActive(true);
    }

    public void activatePotionOfDeath()
    {
        potionOfDeath.SetActive(true);
    }

    public void activatePotionOfLife()
    {
        potionOfLife.SetActive(true);
    }

    public void activateSpellOne()
    {
        spellOne.SetActive(true);
    }

    public void activateSpellTwo()
    {
        spellTwo.SetActive(true);
    }

    public void activateSpStagMeat()
    {
        spStagMeat.SetActive(true);
    }

    public void deactivateLostBook()
    {
        lostBook.SetActive(false);
    }

    public void deactivatePotionOfDeath()
    {
        potionOfDeath.SetActive(false);
    }

    public void deactivatePotionOfLife()
    {
        potionOfLife.SetActive(false);
    }

    public void deactivateSpellOne()
    {
        spellOne.SetActive(false);
    }
}
