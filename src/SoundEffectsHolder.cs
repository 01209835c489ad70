/*
 * Holds one AudioSource per game event and plays them through a shared helper. The helper skips
 * unassigned sources and plays only when the saved ks_sound_enabled setting allows it. A sound
 * that is already playing is stopped and started again, so quick repeats, such as coins taken one
 * after another, each play from the beginning.
 */
using UnityEngine;

public class SoundEffectsHolder : MonoBehaviour {
    private bool audioEnabled;
    public AudioSource onStart;
    public AudioSource onCrash;
    public AudioSource onRubObstacle;
    public AudioSource onLifeDecreased;
    public AudioSource onLifeIncreased;
    public AudioSource onBoostReady;
    public AudioSource onBoostLaunched;
    public AudioSource onBoostExecution;
    public AudioSource onNewScore;
    public AudioSource onBrake;
    public AudioSource onCoinTaken;
    public AudioSource onZoomOutTaken;
    public AudioSource onFlashTaken;

    /// <summary>
    /// audioEnabled stays false until Start runs, so any PlayOn call before then is silent.
    /// </summary>
    void Start () {
        // Read only once, so a change to the setting takes effect only when a new instance starts.
        audioEnabled = PlayerPrefs.GetInt("ks_sound_enabled", 1) == 1 ? true : false;
    }

    public void PlayOnStart(){
        Play(onStart);
    }
    
    public void PlayOnCrash(){
        Play(onCrash);
    }
    
    public void PlayOnRubObstacle(){
        Play(onRubObstacle);
    }
    
    public void PlayOnLifeDecreased(){
        Play(onLifeDecreased);
    }
    
    public void PlayOnLifeIncreased(){
        Play(onLifeIncreased);
    }
    
    public void PlayOnBoostReady(){
        Play(onBoostReady);
    }
    
    public void PlayOnBoostLaunched(){
        Play(onBoostLaunched);
    }
    
    public void PlayOnBoostExecution(){
        Play(onBoostExecution);
    }
    
    public void PlayOnNewScore(){
        Play(onNewScore);
    }
    
    public void PlayOnBrake(){
        Play(onBrake);
    }

    public void PlayOnCoinTaken(){
        Play(onCoinTaken);
    }

    public void PlayOnZoomOutTaken(){
        Play(onZoomOutTaken);
    }

    public void PlayOnFlashTaken(){
        Play(onFlashTaken);
    }

    private void Play(AudioSource audioSelected){
        if(audioEnabled && audioSelected!=null){
            if(audioSelected.isPlaying){
                audioSelected.Stop();
                audioSelected.Play();
            }
            else{
                audioSelected.Play();
            }
        }
    }
}
