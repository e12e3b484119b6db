/*
 * Moves this body horizontally at a steady 2 units per second and reverses it whenever its trigger
 * touches a collider tagged "Wall".
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Wood controller.
/// </summary>
public class WoodController : MonoBehaviour
{
    public StartDirection direction = StartDirection.MoveLeft;
    void Start()
    {
    }

    void Update()
    {

    }

    void FixedUpdate()
    {
        // Each physics step starts a coroutine for the current direction; that loop keeps writing
        // the velocity every 0.01 s until the direction changes.
        if (direction == StartDirection.MoveLeft)
        {
            StartCoroutine(WalkLeft());
        }
        else if (direction == StartDirection.MoveRight)
        {
            StartCoroutine(WalkRight());
        }
    }

    void OnTriggerEnter2D(Collider2D incoming)
    {
        if (incoming.gameObject.tag == "Wall")
        {
            // Flipping direction makes the running loop's condition fail, so it exits and the next
            // FixedUpdate starts the opposite loop.
            if (direction == StartDirection.MoveLeft)
            {
                direction = StartDirection.MoveRight;
            }
            else if (direction == StartDirection.MoveRight)
            {
                direction = StartDirection.MoveLeft;
            }
        }
    }

    IEnumerator WalkLeft()
    {
        while (direction == StartDirection.MoveLeft)
        {
            // Only X sets horizontal speed; Y stays 0.
            GetComponent<Rigidbody2D>().velocity = new Vector3(-2, 0, gameObject.transform.position.z);
            yield return new WaitForSeconds(0.01f);
        }
    }

    IEnumerator WalkRight()
    {
        while (direction == StartDirection.MoveRight)
        {
            // Mirrors WalkLeft with a speed of +2.
            GetComponent<Rigidbody2D>().velocity = new Vector3(2, 0, gameObject.transform.position.z);
            yield return new WaitForSeconds(0.01f);
        }
    }
}
