using UnityEngine;

/// <summary>
/// Any click on this object restarts the race scene.
/// </summary>
public class RetryLevel : MonoBehaviour
{

		// Use this for initialization
		public virtual void Start ()
		{
				
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
	
		}

		public virtual void OnMouseDown(){
				Application.LoadLevel ("Panda 2 - Race");
		}
	
}
