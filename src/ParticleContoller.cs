using UnityEngine;

/// <summary>
/// Destroys spawned particle instances once their particles have finished.
/// </summary>
public class ParticleContoller : MonoBehaviour 
{
	public bool destroyOnFinish;
	public bool isInstance;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(this.particleSystem)
		{
			if(destroyOnFinish && isInstance && !this.particleSystem.IsAlive())
			{
				Destroy(this.gameObject);
			}
		}
	}
	
	public void Play()
	{
		this.gameObject.GetComponent<ParticleSystem>().Play();
	}
	
	public void Stop()
	{
		this.particleSystem.Stop();
	}
}
