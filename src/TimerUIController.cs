/*
 * Draws a five-character time string such as "02:00" by swapping sprites on digit images. SetValue
 * starts a coroutine that maps characters 0, 1, 3 and 4 to sprites and skips the third character.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class TimerUIController : MonoBehaviour
{
    //Display Number
    public Image n0;
    public Image n1;
    public Image n2;
    public Image n3;
    public Image n4;
    /// <summary>
    /// Indexed by digit value, so it needs entries 0–9 in that order.
    /// </summary>
    public Sprite[] sprites;

    //Display value text
    public string valueText = "02:00";

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Shows the inspector default until a caller sets a value.
        SetValue(valueText);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetValue(string value)
    {
        StartCoroutine(ShowNumber(value));
    }

    IEnumerator ShowNumber(string score)
    {
        int length = score.Length;
        // Any other length, such as "01:02:05", leaves the images unchanged.
        if (length == 5)
        {
            if (n0 != null)
            {
                n0.GetComponent<Image>().enabled = true;
                // Convert.ToByte parses the single character, so '7' selects sprites[7]; a
                // non-digit character throws FormatException.
                n0.sprite = sprites[Convert.ToByte(string.Empty + score[0])];
            }
            if (n1 != null)
            {
                n1.GetComponent<Image>().enabled = true;
                n1.sprite = sprites[Convert.ToByte(string.Empty + score[1])];
            }
            if (n3 != null)
            {
                n3.GetComponent<Image>().enabled = true;
                n3.sprite = sprites[Convert.ToByte(string.Empty + score[3])];
            }
            if (n4 != null)
            {
                n4.GetComponent<Image>().enabled = true;
                n4.sprite = sprites[Convert.ToByte(string.Empty + score[4])];
            }
        }
        yield return null;
    }
}
