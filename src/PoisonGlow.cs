using UnityEngine;

/// <summary>
/// The glow of the poison; the story hides its GameObject once the poison is cured.
/// </summary>
public class PoisonGlow : MonoBehaviour
{
    public static PoisonGlow instance;

    private void Awake()
    {
        instance = this;
    }
}
