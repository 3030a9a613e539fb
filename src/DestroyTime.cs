using UnityEngine;

public class DestroyTime : MonoBehaviour {
	
	public float TimeToDestroy=3;
	
	// Use this for initialization
	void Start () {
		// The object destroys itself after TimeToDestroy seconds. This is used for one-shot sound
		// and particle objects.
		Destroy (gameObject, TimeToDestroy);
	}
	

}
