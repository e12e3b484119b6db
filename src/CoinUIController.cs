/*
 * Shows a value of up to four digits as four digit images, padding shorter values with leading
 * zeros. SetValue starts the ShowNumber coroutine. ShowNumber picks a branch by string length,
 * turns each character into an index into sprites, then enables and sets the matching image. Start
 * does this once with valueText, and image slots left null are skipped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CoinUIController : MonoBehaviour {
    public Image n0;
	public Image n1;
	public Image n2;
	public Image n3;

	/// <summary>
	/// Indexed by digit value, so sprites[0] must show zero and there must be an entry for each
	/// digit that can appear.
	/// </summary>
	public Sprite[] sprites;
	public string valueText = "0000";

	// Use this for initialization
	void Start () {	
		SetValue (valueText); 
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void SetValue(string value) {
		StartCoroutine(ShowNumber(value));
	}
	
	/// <summary>
	/// Right-aligns the digits: for "427", n0 gets sprites[0] and n1..n3 get sprites[4], [2] and
	/// [7]. An empty string or one longer than four matches no branch and leaves the images
	/// unchanged. All work happens before the single yield, so the display updates within the
	/// SetValue call.
	/// </summary>
	private IEnumerator ShowNumber(string score){
		int length = score.Length;

		if (length == 4) {
			if (n0 != null) {
				n0.GetComponent<Image>().enabled = true;
				// Each character becomes a one-character string for Convert.ToByte, so '4' gives
				// sprites[4]; a non-digit character makes Convert.ToByte throw.
				n0.sprite = sprites [System.Convert.ToByte (string.Empty + score [0])];
			}
			
			if (n1 != null) {
				n1.GetComponent<Image>().enabled = true;
				n1.sprite = sprites [System.Convert.ToByte (string.Empty + score [1])];
			}
			
			if (n2 != null) {
				n2.GetComponent<Image>().enabled = true;
				n2.sprite = sprites [System.Convert.ToByte (string.Empty + score [2])];
			}
			
			if (n3 != null) {
				n3.GetComponent<Image>().enabled = true;
				n3.sprite = sprites [System.Convert.ToByte (string.Empty + score [3])];
			}
		}

		if (length == 3) {
			if (n0 != null) {
				n0.GetComponent<Image>().enabled = true;
				n0.sprite = sprites [0];
			}
			
			if (n1 != null) {
				n1.GetComponent<Image>().enabled = true;
				n1.sprite = sprites [System.Convert.ToByte (string.Empty + score [0])];
			}
			
			if (n2 != null) {
				n2.GetComponent<Image>().enabled = true;
				n2.sprite = sprites [System.Convert.ToByte (string.Empty + score [1])];
			}
			
			if (n3 != null) {
				n3.GetComponent<Image>().enabled = true;
				n3.sprite = sprites [System.Convert.ToByte (string.Empty + score [2])];
			}
		}

		if (length == 2) {
			if (n0 != null) {
				n0.GetComponent<Image>().enabled = true;
				n0.sprite = sprites [0];
			}
			
			if (n1 != null) {
				n1.GetComponent<Image>().enabled = true;
				n1.sprite = sprites [0];
			}
			
			if (n2 != null) {
				n2.GetComponent<Image>().enabled = true;
				n2.sprite = sprites [System.Convert.ToByte (string.Empty + score [0])];
			}
			
			if (n3 != null) {
				n3.GetComponent<Image>().enabled = true;
				n3.sprite = sprites [System.Convert.ToByte (string.Empty + score [1])];
			}
		}

		if (length == 1) {
			if (n0 != null) {
				n0.GetComponent<Image>().enabled = true;
				n0.sprite = sprites [0];
			}
			
			if (n1 != null) {
				n1.GetComponent<Image>().enabled = true;
				n1.sprite = sprites [0];
			}
			
			if (n2 != null) {
				n2.GetComponent<Image>().enabled = true;
				n2.sprite = sprites [0];
			}
			
			if (n3 != null) {
				n3.GetComponent<Image>().enabled = true;
				n3.sprite = sprites [System.Convert.ToByte (string.Empty + score [0])];
			}
		}

		yield return null;
	}
}
