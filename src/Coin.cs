/*
 * A collectible coin. TakeCoin plays the pickup sound, hides the sprite and halo, adds to the
 * counter, stops the particles and switches off the collider, then spawns a particle burst and
 * destroys the coin one second later.
 */
using UnityEngine;
using System.Collections;

public class Coin : MonoBehaviour {
    public CoinCounter counter;

    public GameObject effect;
    public SoundEffectsHolder soundEffects;

    SpriteRenderer srend;
    ParticleSystem psys;
    Behaviour halo;
    bool initialState;
    bool soundEnabled;
    Collider2D collider;

    void Start () {
        soundEnabled = PlayerPrefs.GetInt("ks_sound_enabled", 1) == 1 ? true : false;

        srend = gameObject.GetComponent<SpriteRenderer>();
        initialState = srend.enabled;

        psys = gameObject.GetComponent<ParticleSystem>();

        // The halo is looked up by its type name and cast to Behaviour so it can be switched off.
        halo = (Behaviour)GetComponent("Halo");

        collider = gameObject.GetComponent<Collider2D>();
    }

    public void TakeCoin () {
        soundEffects.PlayOnCoinTaken();
        srend.enabled = false;
        halo.enabled = false;
        counter.AddCoin();
        psys.Stop();
        // Turning the collider off stops further collisions during the second before the object is
        // destroyed.
        collider.enabled = false;
        CloneParticles();
        StartCoroutine(SelfDestroy(1.0f));
    }

    public void CloneParticles () {
        // The copy appears 1.4 units below the coin under the template's parent, and isInstance
        // marks it as a copy.
        GameObject pLinked = (GameObject)Instantiate(effect,new Vector3(transform.position.x,transform.position.y-1.4f,transform.position.z),Quaternion.identity);
        pLinked.transform.parent = effect.transform.parent;
        pLinked.GetComponent<ParticleContoller>().isInstance = true;
    }

    IEnumerator SelfDestroy (float delay) {
        yield return new WaitForSeconds(delay);
        Destroy(gameObject);
    }
}
