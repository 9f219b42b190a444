/*
 * Each left-click release, while the parent's CharacterMotor reports no jump, casts a ray from the
 * main camera through the cursor and checks the name of the collider it hits. For the named
 * movable objects, it casts a sphere downward from this object to find the surface below, then
 * gives the hit object's ExtrudeScript a target on one axis near that point. Only the child-hit
 * branch checks for a parent; a hit on an unnamed object does nothing.
 */
using UnityEngine;

public class FPSMovableControls : MonoBehaviour {

	/* This is the "gun" logic. It activates the "ExtrudeScript" on whatever we aim at.
	 */

	CharacterMotor MotorScript;
	
	void Start () {
		// This object must be a child of the object that carries CharacterMotor.
		MotorScript = transform.parent.GetComponent<CharacterMotor>();
	}
	
	// Update is called once per frame
	void Update () {
		// This is set again every frame, so the cursor stays locked.
		Screen.lockCursor = true;
		if(Input.GetMouseButtonUp(0) && !MotorScript.IsJumping ())
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 10000.0f))
			{
				if(hit.collider.name == "MovableUp")
				{
					RaycastHit spherehit;
					// A downward sphere of radius 1 finds the surface below this object; if it
					// hits nothing, nothing moves.
					if(Physics.SphereCast(transform.position, 1.0f, -Vector3.up, out spherehit))
					{
						ExtrudeScript extrudescript = hit.transform.GetComponent<ExtrudeScript>();
						// The two position terms cancel, leaving the ground point's y minus the
						// collider's height: ground at 3 and height 2 give a target of 1.
						float target = (hit.transform.position.y + (spherehit.point.y - hit.transform.position.y)) - hit.collider.bounds.size.y;
						extrudescript.SetTargetPos(new Vector3(hit.transform.position.x, target, hit.transform.position.z));
						// SetTargetPos first records the current position as the start; SetMoving
						// then restarts the timer.
						extrudescript.SetMoving(true);
					}
				}
				else if(hit.collider.name == "MovableEast")
				{
					RaycastHit spherehit;
					if(Physics.SphereCast(transform.position, 1.0f, -Vector3.up, out spherehit))
					{
						ExtrudeScript extrudescript = hit.transform.GetComponent<ExtrudeScript>();
						// Ground x of 10 and width 4 give 10 - 1 - 2 = 7.
						float target = (hit.transform.position.x + (spherehit.point.x - hit.transform.position.x) - 1.0f) - hit.collider.bounds.size.x/2.0f;
						extrudescript.SetTargetPos(new Vector3(target, hit.transform.position.y, hit.transform.position.z));
						extrudescript.SetMoving(true);
					}
				}
				else if(hit.collider.name == "MovableNorth")
				{
					RaycastHit spherehit;
					if(Physics.SphereCast(transform.position, 1.0f, -Vector3.up, out spherehit))
					{
						ExtrudeScript extrudescript = hit.transform.GetComponent<ExtrudeScript>();
						float target = (hit.transform.position.z + (spherehit.point.z - hit.transform.position.z) - 1.0f) - hit.collider.bounds.size.z/2.0f;
						extrudescript.SetTargetPos(new Vector3(hit.transform.position.x, hit.transform.position.y, target));
						extrudescript.SetMoving(true);
					}
				}
				else if(hit.collider.name == "MovableSouth")
				{
					RaycastHit spherehit;
					if(Physics.SphereCast(transform.position, 1.0f, -Vector3.up, out spherehit))
					{
						ExtrudeScript extrudescript = hit.transform.GetComponent<ExtrudeScript>();
						// South takes the opposite sign of North, so the target lands past the
						// point instead of before it.
						float target = (hit.transform.position.z + (spherehit.point.z - hit.transform.position.z) + 1.0f) + hit.collider.bounds.size.z/2.0f;
						extrudescript.SetTargetPos(new Vector3(hit.transform.position.x, hit.transform.position.y, target));
						extrudescript.SetMoving(true);
					}
				}
				else if(hit.transform.parent != null && hit.transform.parent.name == "MovableUp")
				{
					RaycastHit spherehit;
					if(Physics.SphereCast(transform.position, 1.0f, -Vector3.up, out spherehit))
					{
						ExtrudeScript extrudescript = hit.transform.parent.GetComponent<ExtrudeScript>();
						// A hit on a child moves its parent instead, with a fixed drop of 2
						// instead of the collider height.
						float target = (hit.transform.parent.position.y + (spherehit.point.y - hit.transform.parent.position.y))- 2.0f;
						extrudescript.SetTargetPos(new Vector3(hit.transform.parent.position.x, target, hit.transform.parent.position.z));
						extrudescript.SetMoving(true);
					}
				}
			}
		}
	}
}
