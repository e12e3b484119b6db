/*
 * Removes the bullet on any solid collision, or when its trigger meets an object tagged "enemy" in
 * any letter case; other trigger contacts pass through.
 */
using UnityEngine;

/// <summary>
/// Bullet controller.
/// </summary>
public class ShootBulletController : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D incoming)
    {
        if (incoming.gameObject.tag.ToLower() == "enemy")
        {
            DestroyObj();
        }
    }

    void OnCollisionEnter2D(Collision2D incoming)
    {
        DestroyObj();
    }

    void DestroyObj()
    {
        Destroy(gameObject);
    }
}
