using UnityEngine;

public class HeartController : MonoBehaviour {
	private SpriteRenderer useSpriteRenderer;

	public GameObject heartParticle;

	// Use this for initialization
	void Start () {
		useSpriteRenderer = (SpriteRenderer)gameObject.GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D incoming)
	{	
		// A hidden heart was taken already: the collider stays active for 0.5 s, but a second body
		// contact in that window counts nothing.
		if (incoming.gameObject.tag == "BodyCharacter" && useSpriteRenderer.enabled) {
			AudioEffect.Current.PlayGetHeart();
			MainGameController.TotalHealthStat++;
			useSpriteRenderer.enabled = false;
			// The particle object is a child shown during the 0.5 s before the heart is destroyed.
			heartParticle.SetActive(true);
			Invoke("DestroyObj",0.5F);
		}
	}

	void OnCollisionEnter2D(Collision2D incoming)
	{	
		
	}

	void DestroyObj ()
	{
		Destroy (this.gameObject);
	}
}
