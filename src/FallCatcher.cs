using UnityEngine;

public class FallCatcher : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Any collider entering this trigger reloads the current level.
		Application.LoadLevel (Application.loadedLevel);
	}
}
