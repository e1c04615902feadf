using UnityEngine;

/// <summary>
/// One card of a deck: its art, texts, the stat changes of each swipe, and whether swiping it
/// moves the clock on.
/// </summary>
public class Card : ScriptableObject
{
    public Sprite cardArt;
    public Sprite cardBack;
    public int cardNumber;
    public string dialog;
    public string swipeLeftDialog;
    public string swipeRightDialog;
    public int leftEnergy;
    public int leftKarma;
    public int leftHealth;
    public int leftWildlife;
    public int rightEnergy;
    public int rightKarma;
    public int rightHealth;
    public int rightWildlife;
    public bool timeChange;
    public bool cardActive;
}
