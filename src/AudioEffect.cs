/*
 * Plays one-shot sound effects from a single persistent object reached through the static Current
 * field. Awake makes the newest instance the one kept across scene loads. Each public Play method
 * fetches the AudioSource on this object and plays its matching clip with PlayOneShot, so effects
 * started close together overlap instead of cutting each other off.
 */
using UnityEngine;

public class AudioEffect : MonoBehaviour
{

    private AudioSource AC;

    /// <summary>
    /// Other scripts such as BlockController use this as their global access point; it refers to
    /// the most recently awakened instance.
    /// </summary>
    public static AudioEffect Current;

    /// <summary>
    /// Each clip is assigned in the Inspector and paired with exactly one Play method below.
    /// </summary>
    public AudioClip audioEnemyDead;
    public AudioClip audioBlockEmpty;
    public AudioClip audioGetCoin;
    public AudioClip audioGetHeart;
    public AudioClip audioGameOver;
    public AudioClip audioOnClick;
    public AudioClip audioGameComplete;
    public AudioClip audioEnemyDamage;
    public AudioClip audioShootBullet;
    public AudioClip audioPlayerJump;
    public AudioClip audioCountingScore;
    public AudioClip audioGood;
    public AudioClip audioGreat;
    public AudioClip audioAmazing;


    private const string audioABList = "current";


    void Awake()
    {
        // Keeps this object across scene loads. If a scene holding another instance loads, that
        // one takes over Current and the one it replaces is destroyed.
        if (Current != null) Destroy(Current.gameObject);
        DontDestroyOnLoad(this);
        Current = this;
    }
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Every Play method repeats this pattern: it looks up the AudioSource on each call, so this
    /// object must carry an AudioSource component.
    /// </summary>
    public void PlayEnemyDead()
    {
        GetComponent<AudioSource>().PlayOneShot(audioEnemyDead);
    }
    public void PlayGood()
    {
        GetComponent<AudioSource>().PlayOneShot(audioGood);
    }
    public void PlayGreat()
    {
        GetComponent<AudioSource>().PlayOneShot(audioGreat);
    }
    public void PlayAmazing()
    {
        GetComponent<AudioSource>().PlayOneShot(audioAmazing);
    }
    public void PlayCountingScore()
    {
        GetComponent<AudioSource>().PlayOneShot(audioCountingScore);
    }
    public void PlayBlockEmpty()
    {
        GetComponent<AudioSource>().PlayOneShot(audioBlockEmpty);
    }
    public void PlayGetCoin()
    {
        GetComponent<AudioSource>().PlayOneShot(audioGetCoin);
    }
    public void PlayGetHeart()
    {
        GetComponent<AudioSource>().PlayOneShot(audioGetHeart);
    }
    public void PlayGameOver()
    {
        GetComponent<AudioSource>().PlayOneShot(audioGameOver);
    }
    public void PlayOnClick()
    {
        GetComponent<AudioSource>().PlayOneShot(audioOnClick);
    }
    public void PlayGameComplete()
    {
        GetComponent<AudioSource>().PlayOneShot(audioGameComplete);
    }
    public void PlayEnemyDamage()
    {
        GetComponent<AudioSource>().PlayOneShot(audioEnemyDamage);
    }
    public void PlayShootBullet()
    {
        GetComponent<AudioSource>().PlayOneShot(audioShootBullet);
    }
    public void PlayPlayerJump()
    {
        GetComponent<AudioSource>().PlayOneShot(audioPlayerJump);
    }
}
