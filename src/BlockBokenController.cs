using UnityEngine;

public class BlockBokenController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The fragment removes itself two seconds after spawning; Invoke finds the method by name.
        Invoke("DestoryObj", 2.0f);
	}
    void DestoryObj(){
        Destroy(gameObject);
    }
	// Update is called once per frame
	void Update () {
	}
}
