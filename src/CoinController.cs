using UnityEngine;

public class CoinController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The coin object removes itself 0.2 seconds after spawning; the score is added when the
        // block releases it.
        Invoke("DestroyCoin", 0.2f);
	}	
    void DestroyCoin(){
        Destroy(gameObject);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
