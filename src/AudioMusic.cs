/*
 * Plays background music and end-of-game clips through this object's AudioSource. Current is
 * assigned in Start, so calls made before Start do not reach this instance. Game over stops the
 * music before its clip plays, while game complete plays over it.
 */
using UnityEngine;

public class AudioMusic : MonoBehaviour {

    public AudioClip music;
    public AudioClip gameOverClip;
    public AudioClip gameCompleteClip;
    public static AudioMusic Current;

	// Use this for initialization
    void Awake()
    {
    }
	void Start () {
        Current = this;
        GetComponent<AudioSource>().clip = music;
        GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void PlayGameOver()
    {
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().PlayOneShot(gameOverClip);
    }
    public void PlayGameCompleted()
    {
        GetComponent<AudioSource>().PlayOneShot(gameCompleteClip);
    }
    public void StopMusic()
    {
        GetComponent<AudioSource>().Stop();
    }
}
