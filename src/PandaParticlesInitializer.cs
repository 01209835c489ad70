using UnityEngine;

[System.Serializable]
public class PandaParticlesInitializer : MonoBehaviour {
	// Use this for initialization
	public virtual void Start() {
		
	}
	
	// Update is called once per frame
	public virtual void Update() {
		// Particles play only while the game is both running and started, and are paused
		// otherwise.
		if( RunningEffect.isGameRunning() && RunningEffect.isGameStarted() ) {
			if(!this.particleSystem.isPlaying)
				this.particleSystem.Play();
		} else {
			if(this.particleSystem.isPlaying)
				this.particleSystem.Pause();
		}
	}
	
	public virtual void Main() {}
}
