/*
 * Shows a two-digit count with two Image components, n0 for the tens and n1 for the units, using
 * sprites indexed by digit. SetValue runs ShowNumber as a coroutine, which sets both images before
 * its single yield.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BulletUIController : MonoBehaviour {

	// Use this for initialization
    public Image n0;
    public Image n1;
    public Sprite[] sprites;
    public string valueText = "01";
	void Start () {
        SetValue(valueText);
    }
	
	// Update is called once per frame
	void Update () {
        
    }
    public void SetValue(string value)
    {
        StartCoroutine(ShowNumber(value));
    }
    IEnumerator ShowNumber(string score)
    {
        int length = score.Length;


        // Each character is parsed with Convert.ToByte, so sprites must hold one sprite for each
        // digit 0 to 9. Values longer than two characters change nothing.
        if (length == 2)
        {
            if (n0 != null)
            {
                n0.GetComponent<Image>().enabled = true;
                n0.sprite = sprites[System.Convert.ToByte("" + score[0])];
            }
            if (n1 != null)
            {
                n1.GetComponent<Image>().enabled = true;
                n1.sprite = sprites[System.Convert.ToByte("" + score[1])];
            }
        }
        // A single digit gets a leading zero: "7" shows sprites[0] then sprites[7].
        if (length == 1)
        {
            if (n0 != null)
            {
                n0.GetComponent<Image>().enabled = true;
                n0.sprite = sprites[0];
            }
            if (n1 != null)
            {
                n1.GetComponent<Image>().enabled = true;
                n1.sprite = sprites[System.Convert.ToByte("" + score[0])];
            }

        }

        yield return null;
    }
}
