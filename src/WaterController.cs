/*
 * Sets the shared health to zero when a collider tagged "BodyCharacter" enters the water's
 * trigger.
 */
using UnityEngine;

/// <summary>
/// Water controller.
/// </summary>
public class WaterController : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D incoming)
    {
        if (incoming.gameObject.tag == "BodyCharacter")
        {
            MainGameController.TotalHealthStat = 0;
        }

    }
}
