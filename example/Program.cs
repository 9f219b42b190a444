// Plays the engine's part for one level built in code.
using System;
using System.Linq;
using UnityEngine;

// The mouse sits at the screen centre, (400, 300) on 800 x 600, so Camera.ScreenPointToRay gives x
// 0 and y 0 and the ray runs straight along the camera's facing.
Screen.width = 800;
Screen.height = 600;
Input.mousePosition = new Vector3(400, 300, 0);
Time.deltaTime = 0.25f;

GameObject Box(string name, float x, float y, float z, float size)
{
	GameObject box = new GameObject(name);
	box.transform.position = new Vector3(x, y, z);
	box.AddComponent<Collider>().size = new Vector3(size, size, size);
	return box;
}

Box("Ground", 0, -20, 0, 40);
GameObject[] blocks = { Box("MovableUp", 0, 1, 8, 2), Box("MovableEast", -8, 1, 0, 2) };
foreach (GameObject block in blocks)
	block.AddComponent<ExtrudeScript>();
// The ground spans y -40 to 0, and the catcher's 100-unit box spans y -140 to -40, just under it.
// The goal at z -8 is behind the camera's first facing, so the centre ray does not meet it.
GameObject goal = Box("Goal", 0, 1, -8, 1), catcher = Box("FallCatcher", 0, -90, 0, 100), player = Box("Player", 0, 1, 0, 2);
goal.AddComponent<CubeRotate>().RotateY = 3;
catcher.AddComponent<FallCatcher>();
new GameObject("Music").AddComponent<MusicScript>();
player.AddComponent<CharacterMotor>();
GameObject camera = new GameObject("Camera");
// The parent is set before the position, so (0, 1.8, 0) is stored relative to the player at (0, 1,
// 0) as (0, 0.8, 0), and the camera then follows the player.
camera.transform.parent = player.transform;
camera.transform.position = new Vector3(0, 1.8f, 0);
camera.AddComponent<Camera>();
camera.AddComponent<FPSMovableControls>();
camera.AddComponent<GUICrosshair>().CrosshairTexture = new Texture2D(16, 16);

// Every object gets Awake before any gets Start. SendToAll walks a copy of the list, so objects
// added or removed during a pass do not disturb it.
GameObject.SendToAll("Awake");
GameObject.SendToAll("Start");
// Releases the mouse at one block, lets it glide, then turns to the next.
for (int frame = 0; frame < 10; frame++)
{
	// At frame 5 the camera turns by -90 degrees about y. The centre ray's direction then becomes
	// about (-1, 0, 0), aiming at MovableEast at x -8 instead of MovableUp at z 8.
	camera.transform.Rotate(0, frame == 5 ? -90 : 0, 0);
	// Button 0 is released only at frames 0 and 5. The value -1 matches no button, so
	// GetMouseButtonUp is false on every other frame.
	Input.releasedButton = frame % 5 == 0 ? 0 : -1;
	GameObject.SendToAll("Update");
	GameObject.SendToAll("OnGUI");
}
foreach (GameObject block in blocks)
	Console.WriteLine($"{block.name}: {block.transform.position}");
Console.WriteLine($"Cursor locked: {Screen.lockCursor}; crosshair drawn at {GUI.draws.Last().position}; goal turned {goal.transform.eulerAngles.y} degrees");
foreach (GameObject touched in new[] { catcher, goal })
{
	// Each touch is a plain SendMessage with the player's collider, with no contact test. The goal
	// is messaged even if an earlier load has removed it from GameObject.all.
	touched.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
	Console.WriteLine($"{touched.name} touched: level {Application.loadedLevel}, alive: {string.Join(", ", GameObject.all.Select(gameObject => gameObject.name))}");
}
