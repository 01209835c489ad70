using UnityEngine;

/// <summary>
/// Keeps the speedometer pinned to the camera's bottom-left corner plus the offsets, at depth z,
/// every frame.
/// </summary>
public class SpeedometerLocator : MonoBehaviour 
{
	public float z;
	public Camera camera;
	public float xOffset;
	public float yOffset;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Rect area = camera.pixelRect;

		Vector3 corner = camera.ScreenToWorldPoint(new Vector3(area.xMin, area.yMin, z));

		Vector3 pos = new Vector3(corner.x + xOffset, corner.y + yOffset, corner.z);

		transform.position = pos;
	}
}
