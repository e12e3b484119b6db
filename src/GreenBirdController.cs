/*
 * Flies a bird left or right at a constant height. Any trigger other than a bullet turns it, and a
 * bullet removes it at once. Start picks the coroutine from direction, and each coroutine
 * reapplies velocity every 0.1 s while direction matches and flagDestory is false. A hidden sprite
 * schedules DestroyObj once, after 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class GreenBirdController : MonoBehaviour {
	public GreenBirdDirection direction;
	
	private SpriteRenderer useSpriteRenderer;
	
	private bool flagDestory = false;
	// Use this for initialization
	void Start () {
		useSpriteRenderer = (SpriteRenderer)gameObject.GetComponent<Renderer> ();
		
		if (direction == GreenBirdDirection.MoveLeft && !flagDestory) {
			StartCoroutine(WalkLeft());
		}else if (direction == GreenBirdDirection.MoveRight && !flagDestory){
			StartCoroutine(WalkRight());
		}
	}
	
	void FixedUpdate(){
		if (!useSpriteRenderer.enabled) {
			if(!flagDestory){
				flagDestory = true;
				Invoke ("DestroyObj", 0.5f);
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D incoming)
	{

	}
	
	void OnTriggerEnter2D (Collider2D incoming)
	{	
		// A bullet destroys the bird in the same call with no delay. Setting flagDestory first
		// makes the walk loops exit and keeps FixedUpdate from scheduling a second destroy.
		if (incoming.gameObject.tag == "BulletShoot") {
			BoxCollider2D currBoxCollision = gameObject.GetComponent<BoxCollider2D>();
			currBoxCollision.isTrigger = true;
			flagDestory = true;
			DestroyObj ();
		} else {
			// Any other trigger, including the player, reverses the bird.
			if (direction == GreenBirdDirection.MoveLeft) {
				direction = GreenBirdDirection.MoveRight;
				StartCoroutine (WalkRight ());
			} else if (direction == GreenBirdDirection.MoveRight) {
				direction = GreenBirdDirection.MoveLeft;
				StartCoroutine (WalkLeft ());
			}
		}
	}
	
	void DestroyObj ()
	{
		Destroy (this.gameObject);
	}
	
	IEnumerator WalkLeft(){
		transform.rotation = Quaternion.AngleAxis(180,Vector3.up);
		GetComponent<Rigidbody2D>().velocity = new Vector3 (0, 0, gameObject.transform.position.z);		
		while (direction == GreenBirdDirection.MoveLeft && !flagDestory) {
			GetComponent<Rigidbody2D>().velocity = new Vector3 (-2, 0, gameObject.transform.position.z);			
			yield return new WaitForSeconds (0.1f);
		}
	}
	
	IEnumerator WalkRight(){
		transform.rotation = Quaternion.AngleAxis(0,Vector3.up);
		GetComponent<Rigidbody2D>().velocity = new Vector3 (0, 0, gameObject.transform.position.z);		
		// The loop replaces the whole velocity each time, so gravity or collisions cannot build up
		// vertical speed.
		while (direction == GreenBirdDirection.MoveRight && !flagDestory) {
			GetComponent<Rigidbody2D>().velocity = new Vector3 (2, 0, gameObject.transform.position.z);			
			yield return new WaitForSeconds (0.1f);
		}
	}
}
