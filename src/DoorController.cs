using UnityEngine;

public class DoorController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D (Collider2D incoming)
	{		
		// Only the character's body collider finishes the level, not its feet.
		if(incoming.tag == "BodyCharacter")
		{
			MainGameController.GameCompleted = true;
		}
	}
}
