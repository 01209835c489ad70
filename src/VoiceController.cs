/*
 * Plays at most one random voice clip per Initialize call, after a random delay between the two
 * interval bounds, and only when this class's enabled field and the saved sound setting are both
 * on.
 */
using UnityEngine;
using System.Collections;

public class VoiceController : MonoBehaviour {
    private bool audioEnabled;
    public bool enabled;
    public float minIntervalBetweenTalks;
    public float maxIntervalBetweenTalks;
    public AudioSource source;
    public AudioClip[] voices;

    void Start () {
        audioEnabled = PlayerPrefs.GetInt("ks_sound_enabled", 1) == 1 ? true : false;
        Initialize();
    }

    public void Initialize () {
        if(enabled && audioEnabled){
            source.enabled = true;
            StartCoroutine("Voices");
        }
    }

    IEnumerator Voices () {
        float delay = Random.Range(minIntervalBetweenTalks,maxIntervalBetweenTalks);
        Debug.LogError(delay+" delay");
        yield return new WaitForSeconds(delay);
        int randomIndex = Random.Range(0,voices.Length);
        // Only even indices play, so with four clips only 0 and 2 can sound, and about half of the
        // calls stay silent.
        if(voices.Length>0 && randomIndex%2 == 0){
            source.clip = voices[randomIndex];
            source.Play();
        }
    }
}
