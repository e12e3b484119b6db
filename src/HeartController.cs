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
		if (incoming.gameObject.tag == "BodyCharacter") {
			AudioEffect.Current.PlayGetHeart();
			// The health is raised before the heart is hidden, and the collider stays active for
			// 0.5 s, so a second body contact in that window could count again.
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
