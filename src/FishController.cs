/*
 * Moves a fish horizontally at constant speed with no vertical motion, turning around on any
 * trigger contact. WalkLeft and WalkRight reapply the velocity every 0.1 s only while direction
 * matches and flagDestory is false. Changing direction in OnTriggerEnter2D therefore ends the
 * running loop. Hiding the sprite schedules DestroyObj once, after 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class FishController : MonoBehaviour {
	public FishDirection direction;
	
	private SpriteRenderer useSpriteRenderer;
	
	private bool flagDestory = false;
	// Use this for initialization
	void Start () {
		useSpriteRenderer = (SpriteRenderer)gameObject.GetComponent<Renderer> ();
		
		if (direction == FishDirection.MoveLeft && !flagDestory) {
			StartCoroutine(WalkLeft());
		}else if (direction == FishDirection.MoveRight && !flagDestory){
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
	
	/// <summary>
	/// Every trigger turns the fish, whatever its tag, including the player's.
	/// </summary>
	void OnTriggerEnter2D (Collider2D incoming)
	{	
			if (direction == FishDirection.MoveLeft) {
				direction = FishDirection.MoveRight;
				StartCoroutine (WalkRight ());
			} else if (direction == FishDirection.MoveRight) {
				direction = FishDirection.MoveLeft;
				StartCoroutine (WalkLeft ());
			}
	}
	
	void DestroyObj ()
	{
		Destroy (this.gameObject);
	}
	
	IEnumerator WalkLeft(){
		transform.rotation = Quaternion.AngleAxis(180,Vector3.up);
		// Zeroing velocity first halts the previous motion at once; y is then held at 0 on every
		// step.
		GetComponent<Rigidbody2D>().velocity = new Vector3 (0, 0, gameObject.transform.position.z);		
		while (direction == FishDirection.MoveLeft && !flagDestory) {
			GetComponent<Rigidbody2D>().velocity = new Vector3 (-2, 0, gameObject.transform.position.z);			
			yield return new WaitForSeconds (0.1f);
		}
	}
	
	IEnumerator WalkRight(){
		transform.rotation = Quaternion.AngleAxis(0,Vector3.up);
		GetComponent<Rigidbody2D>().velocity = new Vector3 (0, 0, gameObject.transform.position.z);		
		while (direction == FishDirection.MoveRight && !flagDestory) {
			GetComponent<Rigidbody2D>().velocity = new Vector3 (2, 0, gameObject.transform.position.z);			
			yield return new WaitForSeconds (0.1f);
		}
	}
}
