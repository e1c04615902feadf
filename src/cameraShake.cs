/*
 * Shakes the camera by setting the Shake trigger on camAnim.
 */
using UnityEngine;

public class cameraShake : MonoBehaviour
{
    public Animator camAnim;

    public void StartShake()
    {
        camAnim.SetTrigger("Shake");
    }
}
