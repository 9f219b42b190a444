/*
 * Spins the object every frame and loads the next scene by build index on trigger entry.
 */
using UnityEngine;

public class CubeRotate : MonoBehaviour
{
	public float RotateX;

	public float RotateY;

	public float RotateZ;

	/// <summary>
	/// Static, so it persists across scene loads; the first trigger loads index 1.
	/// </summary>
	private static int LevelCounter;

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		LevelCounter++;
		Application.LoadLevel(LevelCounter);
	}

	private void Update()
	{
		transform.Rotate(RotateX, RotateY, RotateZ);
	}
}
