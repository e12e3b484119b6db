using UnityEngine;

public class BulletController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The bullet object removes itself 0.2 seconds after spawning; ammo is counted separately.
        Invoke("DestroyBullet", 0.2f);
	}	
    void DestroyBullet(){
        Destroy(gameObject);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
