using UnityEngine;

public class GUICrosshair : MonoBehaviour {

	public Texture2D CrosshairTexture;
	private Rect position;

	// Use this for initialization
	void Start () {
		// Computed once at start, so a later change of screen size leaves the crosshair off
		// centre.
		position = new Rect((Screen.width - CrosshairTexture.width)/2,(Screen.height - CrosshairTexture.height)/2, CrosshairTexture.width, CrosshairTexture.height);
	}

	void OnGUI() 
	{
		// OnGUI can run several times per frame, so only drawing happens here.
		GUI.DrawTexture(position, CrosshairTexture);
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
