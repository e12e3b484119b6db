/*
 * Kills an enemy that is stomped on: a FootCharacter trigger plays the death sound, disables this
 * collider and enemyChild's, shows this object's sprite and hides enemy's sprite.
 */
using UnityEngine;

public class EnemyHeadController : MonoBehaviour {
	public GameObject enemy;
	public GameObject enemyChild;

	private SpriteRenderer useSpriteRenderer;
	private SpriteRenderer useEnemySpriteRenderer;

	// Use this for initialization
	void Start () {
		useSpriteRenderer = (SpriteRenderer)gameObject.GetComponent<Renderer> ();
		// enemy must be assigned and carry a SpriteRenderer, or the cast fails.
		useEnemySpriteRenderer = (SpriteRenderer)enemy.GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D (Collider2D incoming) {
		if (incoming.gameObject.tag == "FootCharacter") {
			AudioEffect.Current.PlayEnemyDead();
			BoxCollider2D currBoxCollision = gameObject.GetComponent<BoxCollider2D>();
			BoxCollider2D currBoxCollision2 = enemyChild.gameObject.GetComponent<BoxCollider2D>();
			currBoxCollision2.enabled = false;
			currBoxCollision.enabled = false;
			useSpriteRenderer.enabled = true;
			useEnemySpriteRenderer.enabled = false;			
		
		}
	}
}
