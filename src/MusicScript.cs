using UnityEngine;

public class MusicScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Awake() {
		// Keeps this object alive across level reloads so the music does not restart.
		DontDestroyOnLoad(transform.gameObject);
	}
}
