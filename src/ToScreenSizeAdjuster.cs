using UnityEngine;

public class ToScreenSizeAdjuster : MonoBehaviour
{
	
		// Use this for initialization
		public virtual void Start ()
		{
				ResizeSpriteToScreen ();
		}

		/// <summary>
		/// Stretches the sprite to exactly fill an orthographic main camera view, ignoring aspect
		/// ratio.
		/// </summary>
		public virtual void ResizeSpriteToScreen()
		{
   
				SpriteRenderer sr = this.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;

				if(sr == null) return; // the object does not contains any SpriteRenderer material.

				// Scale is reset first so the sprite bounds are measured at scale one.
				transform.localScale = new Vector3(1,1,1); // reset the scale for test calculation.

				var width = sr.sprite.bounds.size.x;
				var height = sr.sprite.bounds.size.y;

				var worldScreenHeight = Camera.main.orthographicSize * 2.0f;
				// Example: orthographicSize 5 on 1920x1080 gives height 10 and width about 17.78.
				var worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
 
				var scaleX = worldScreenWidth / width;
				
 				Vector3 scale = transform.localScale;
				scale.x = scaleX;
				transform.localScale = scale;
				
				var scaleY = worldScreenHeight / height;
				
				scale = transform.localScale;
				scale.y = scaleY;
				transform.localScale = scale;
				
		}
	
		// Update is called once per frame
		public virtual void Update () {
	
		}
	
}
