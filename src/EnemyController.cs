/*
 * Walks an enemy left or right at a fixed speed and turns it when it bumps into something. Start
 * launches WalkLeft or WalkRight according to direction. Each coroutine reapplies the horizontal
 * velocity every 0.1 s while direction still matches and flagDestory is false, so flipping
 * direction ends the old loop before a new one starts. A bullet, water or a hidden sprite
 * schedules DestroyObj after a delay.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour {
	public StartDirection direction;
	
	private SpriteRenderer useSpriteRenderer;

	/// <summary>
	/// Once true, both walk loops stop at their next check and FixedUpdate schedules no further
	/// destroy.
	/// </summary>
	private bool flagDestory = false;
	// Use this for initialization
	void Start () {
		useSpriteRenderer = (SpriteRenderer)gameObject.GetComponent<Renderer> ();
	
		if (direction == StartDirection.MoveLeft && !flagDestory) {
			StartCoroutine(WalkLeft());
		}else if (direction == StartDirection.MoveRight && !flagDestory){
			StartCoroutine(WalkRight());
		}
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void FixedUpdate(){
		// Reacts to the sprite being hidden from outside; the flag limits this to one scheduled
		// DestroyObj.
		if (!useSpriteRenderer.enabled) {
			if(!flagDestory){
				flagDestory = true;
				Invoke ("DestroyObj", 0.5f);
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D incoming)
	{
		// Any solid contact except the floor reverses direction, so landing on or walking along
		// the floor never turns the enemy.
		if (incoming.gameObject.tag != "Floor") {
			if (direction == StartDirection.MoveLeft) {
				direction = StartDirection.MoveRight;
				StartCoroutine (WalkRight ());
			} else if (direction == StartDirection.MoveRight) {
				direction = StartDirection.MoveLeft;
				StartCoroutine (WalkLeft ());
			}
		}
	}

	void OnTriggerEnter2D (Collider2D incoming)
	{	
		if (incoming.gameObject.tag != "Floor" && incoming.gameObject.tag != "BodyCharacter") {
			if (direction == StartDirection.MoveLeft) {
				direction = StartDirection.MoveRight;
				StartCoroutine (WalkRight ());
			} else if (direction == StartDirection.MoveRight) {
				direction = StartDirection.MoveLeft;
				StartCoroutine (WalkLeft ());
			}
		}

		if (incoming.gameObject.tag == "BulletShoot") {
			AudioEffect.Current.PlayEnemyDead();
			BoxCollider2D currBoxCollision = gameObject.GetComponent<BoxCollider2D>();
			// As a trigger the collider no longer blocks other bodies during the 2 s before
			// removal.
			currBoxCollision.isTrigger = true;
			flagDestory = true;
			
			Invoke ("DestroyObj", 2.0f);
		}

		if (incoming.gameObject.tag == "Water") {
			Invoke ("DestroyObj", 1.0f);
				}
	}
	
	void DestroyObj ()
	{
		Destroy (this.gameObject);
	}
	
	IEnumerator WalkLeft(){
		transform.rotation = Quaternion.AngleAxis(180,Vector3.up);
		
		while (direction == StartDirection.MoveLeft && !flagDestory) {
			// Only x is meant as speed; this is a Vector2 velocity, so the z value is dropped and
			// y keeps the body's own vertical speed.
			GetComponent<Rigidbody2D>().velocity = new Vector3 (-2, GetComponent<Rigidbody2D>().velocity.y, gameObject.transform.position.z);			
			// Reapplying every 0.1 s means a collision that changes horizontal speed is overridden
			// within that interval.
			yield return new WaitForSeconds (0.1f);
		}
	}

	IEnumerator WalkRight(){
		transform.rotation = Quaternion.AngleAxis(0,Vector3.up);

		while (direction == StartDirection.MoveRight && !flagDestory) {
			GetComponent<Rigidbody2D>().velocity = new Vector3 (2, GetComponent<Rigidbody2D>().velocity.y, gameObject.transform.position.z);			
			yield return new WaitForSeconds (0.1f);
		}
	}
}
