/*
 * Scales the particle system's start size, speed and rotation once, by the UI camera's
 * orthographic size divided by 1.4.
 */
using UnityEngine;

public class Eftect_Ctol : MonoBehaviour
{
    void Start()
    {
        float scale = UIManager.UICamera.orthographicSize / 1.4f;

        ParticleSystem ploSystem = this.GetComponent<ParticleSystem>();

        ploSystem.startSize *= scale;
        ploSystem.startSpeed *= scale;
        ploSystem.startRotation *= scale;
    }
}
