/*
 * Shows a one- or two-digit value as two digit images, padding a single digit with the zero
 * sprite. SetValue starts ShowNumber, which turns each character into a sprites index. Start
 * applies nothing, so valueText is not displayed until SetValue is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LifeUIController : MonoBehaviour {
	public Image n0;
	public Image n1;
	
	public Sprite[] sprites;
	public string valueText = "01";
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SetValue(string value) {
		StartCoroutine(ShowNumber(value));
	}
	
	/// <summary>
	/// For "5", n0 gets sprites[0] and n1 gets sprites[5]; any other length leaves both images
	/// unchanged.
	/// </summary>
	private IEnumerator ShowNumber(string score){
		int length = score.Length;
		
		if (length == 2) {
			if (n0 != null) {
				n0.GetComponent<Image>().enabled = true;
				n0.sprite = sprites [System.Convert.ToByte (string.Empty + score [0])];
			}
			
			if (n1 != null) {
				n1.GetComponent<Image>().enabled = true;
				n1.sprite = sprites [System.Convert.ToByte (string.Empty + score [1])];
			}
		}
		
		if (length == 1) {
			if (n0 != null) {
				n0.GetComponent<Image>().enabled = true;
				n0.sprite = sprites [0];
			}
			
			if (n1 != null) {
				n1.GetComponent<Image>().enabled = true;
				n1.sprite = sprites [System.Convert.ToByte (string.Empty + score [0])];
			}
		}
		
		
		yield return null;
	}
}
