/*
 * Hands this object to the tagged store as its loading indicator and runs the store's Start again.
 */
using UnityEngine;

public class LoadingGameObject : MonoBehaviour {
	
	public UnibillPurchaseGame unibill;
	
	void Start () {

		if(unibill == null){	
			unibill = GameObject.FindGameObjectWithTag("Unibill").GetComponent<UnibillPurchaseGame>();
			unibill.loading = gameObject;
			unibill.Start();
		}
	}
}
