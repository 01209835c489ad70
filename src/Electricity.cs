/*
 * Fires electric strikes at random. Whenever the main particle system has stopped, it replays
 * main, flares, dust and beam together, then waits between zero and five seconds before checking
 * again.
 */
using UnityEngine;
using System.Collections;

public class Electricity : MonoBehaviour {
    public ParticleSystem flares;
    public ParticleSystem dust;
    public ParticleSystem beam;
    public ParticleSystem cloud;
    public ParticleSystem main;

    void Start () {
        StartCoroutine("RandomStrikes");
    }

    void Update () {
    }
    IEnumerator RandomStrikes () {
        float time  = 0;
        // While a strike is still playing, the loop checks again every frame; this loop never
        // plays cloud.
        while(true){
            if(!main.isPlaying){
                time = Random.Range(0.0f,5.0f);
                main.Play();
                flares.Play();
                dust.Play();
                beam.Play();
                yield return new WaitForSeconds(time);
            }
            else{
                yield return null;
            }   
        }
    }
}
