/*
 * Holds only empty methods, so attaching it changes no behaviour.
 */
using UnityEngine;

public class TestFB : MonoBehaviour {
	
	void Start () {
	
	}
	
	static void Init() {
		
	}
	
	void SetInit() {
		
	}
	
	void Update () {
		
	}
}
