using UnityEngine;

/// <summary>
/// The card follows the drag; after a swipe it goes back to where it rested.
/// </summary>
public class trackDrift : MonoBehaviour
{
    public static trackDrift instance;
    Vector3 restPosition;

    private void Awake()
    {
        instance = this;
        restPosition = transform.position;
    }

    public void resetPosition()
    {
        transform.position = restPosition;
    }
}
