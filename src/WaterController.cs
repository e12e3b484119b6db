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
        // Checks this object's own tag, not the incoming collider's.
        if (gameObject.tag == "BodyCharacter")
        {
            MainGameController.TotalHealthStat = 0;
        }

    }
}
