using UnityEngine;

public class ExtrudeScript : MonoBehaviour {

	/*This script is used simulate movable lines. When activated it needs the new transform to travel to.
	 * The lerptime is how fast the the asset should accelerate to the new coordinate (the speed is proportional to the distance)
	 */

	Vector3 StartPos, TargetPos;
	bool IsMoving;
	float Timer;
	public float LerpTime = 1.0f;
	// Use this for initialization
	void Start () {
		StartPos = transform.position;
		
	}
	public void SetTargetPos(Vector3 value)
	{
		// Restarts from the current position, so retargeting mid-move does not jump back.
		StartPos = transform.position;
		TargetPos = value;
	}
	public void SetMoving(bool value)
	{
		IsMoving = value;
		if(IsMoving)
		{
			Timer = LerpTime;
		}
	}
	// Update is called once per frame
	void Update () {
		if(IsMoving)
		{
			Timer -= Time.deltaTime;

			// Fraction runs from 0 to 1 over LerpTime seconds as Timer counts down, so travel time
			// is the same whatever the distance.
			transform.position = Vector3.Lerp(StartPos, TargetPos, 1.0f-(Timer/LerpTime));

			if(Timer <= 0)
			{
				// Snaps exactly onto the target, since the last frame can overshoot and leave
				// Timer below zero.
				transform.position = TargetPos;
				IsMoving = false;
			}
		}
	}
}
