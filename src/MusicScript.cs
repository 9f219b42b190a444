using UnityEngine;

public class MusicScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	static MusicScript instance;

	void Awake() {
		if (instance != null) {
			Destroy(transform.gameObject);
			return;
		}
		instance = this;
		// Keeps this object alive across level reloads so the music does not restart.
		DontDestroyOnLoad(transform.gameObject);
	}
}
