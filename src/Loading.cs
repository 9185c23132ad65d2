using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Survives scene loads, so the next scene's scripts can still find it by name.
		DontDestroyOnLoad(gameObject);
	}
	
}
