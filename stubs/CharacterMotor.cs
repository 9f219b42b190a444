// Stand-in for the engine's first-person controller script that the player carries: only whether it is
// jumping, which the engine's part sets.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool jumping;

	public bool IsJumping() => jumping;
}
