using UnityEngine;
using Xunit;

public class GameTests
{
	CharacterMotor motor;

	public GameTests()
	{
		// Objects left by an earlier test would otherwise still receive SendToAll and be seen by
		// the casts.
		GameObject.all.Clear();
		Time.deltaTime = 0.25f;
		Screen.width = 800;
		Screen.height = 600;
		Input.mousePosition = new Vector3(400, 300, 0);
	}

	// The first frame releases the mouse when asked.
	static void Frames(int count, bool release = false)
	{
		for (int i = 0; i < count; i++)
		{
			Input.releasedButton = release && i == 0 ? 0 : -1;
			GameObject.SendToAll("Update");
		}
	}

	/// <summary>
	/// Each call adds a new live Player object with a zero-size collider, which is passed as the
	/// touching collider.
	/// </summary>
	static Collider Touch() => new GameObject("Player").AddComponent<Collider>();

	// Ground's top at 0.5 under the camera at (1, 3, -1), which aims at a 2 x 3 x 4 box at z 10.
	GameObject Level(string name, bool child)
	{
		new GameObject("Ground").AddComponent<Collider>().size = new Vector3(100, 1, 100);
		motor = new GameObject("Player").AddComponent<CharacterMotor>();
		GameObject camera = new GameObject("Camera"), block = new GameObject(name), box = child ? new GameObject("Step") : block;
		camera.transform.parent = motor.transform;
		camera.transform.position = new Vector3(1, 3, -1);
		camera.AddComponent<Camera>();
		camera.AddComponent<FPSMovableControls>();
		block.AddComponent<ExtrudeScript>();
		// With child set, the collider sits on a Step object under the block. The position below
		// is set after the parent, so it is stored relative to the block.
		box.transform.parent = child ? block.transform : null;
		box.transform.position = new Vector3(1, 3, 10);
		box.AddComponent<Collider>().size = new Vector3(2, 3, 4);
		GameObject.SendToAll("Start");
		return block;
	}

	[Theory]
	[InlineData("MovableUp", false, 1, -2.5f, 10)]
	[InlineData("MovableEast", false, -1, 3, 10)]
	[InlineData("MovableNorth", false, 1, 3, -4)]
	[InlineData("MovableSouth", false, 1, 3, 2)]
	[InlineData("MovableUp", true, 0, -1.5f, 0)]
	public void ReleaseSendsTheAimedBlockToItsPlaceByTheGroundUnderThePlayer(string name, bool child, float x, float y, float z)
	{
		GameObject block = Level(name, child);
		// Button 0 is released only on the first of the five frames.
		Frames(5, true);
		Assert.Equal(new Vector3(x, y, z), block.transform.position);
	}

	[Fact]
	public void ReleaseMovesNothingMidJumpOrWithNoGroundAndTheCursorIsLocked()
	{
		GameObject block = Level("MovableUp", false);
		motor.jumping = true;
		Frames(5, true);
		Assert.True(Screen.lockCursor);
		motor.jumping = false;
		// Index 0 is the Ground, which Level builds first, so the second release finds no ground
		// under the player.
		GameObject.all.RemoveAt(0);
		Frames(5, true);
		Assert.Equal(new Vector3(1, 3, 10), block.transform.position);
	}

	[Fact]
	public void GlideGoesPartWayThenStopsOnTheTargetAndANewTargetStartsFromWhereItStands()
	{
		ExtrudeScript glide = new GameObject("Block").AddComponent<ExtrudeScript>();
		glide.SetTargetPos(new Vector3(8, 0, 0));
		glide.SetMoving(true);
		Frames(1);
		glide.SetTargetPos(new Vector3(2, 4, 0));
		glide.SetMoving(true);
		Frames(1);
		Assert.Equal(new Vector3(2, 1, 0), glide.transform.position);
		Frames(3);
		// After the block has stopped, a hand-made move up plus one more frame should leave it
		// where it was put: (2, 4, 0) plus up gives (2, 5, 0).
		glide.transform.position += Vector3.up;
		Frames(1);
		Assert.Equal(new Vector3(2, 5, 0), glide.transform.position);
	}

	[Fact]
	public void GoalTurnsEachFrameAndEachTouchLoadsTheNextLevel()
	{
		CubeRotate goal = new GameObject("Goal").AddComponent<CubeRotate>();
		goal.RotateX = 1;
		goal.RotateY = 2;
		goal.RotateZ = 3;
		Frames(2);
		// Two frames at rates 1, 2 and 3 give (2, 4, 6).
		Assert.Equal(new Vector3(2, 4, 6), goal.transform.eulerAngles);
		goal.gameObject.SendMessage("OnTriggerEnter", Touch());
		goal.gameObject.SendMessage("OnTriggerEnter", Touch());
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void FallCatcherReloadsTheCurrentLevel()
	{
		new GameObject("Catcher").AddComponent<FallCatcher>();
		Application.loadedLevel = 3;
		GameObject.all[0].SendMessage("OnTriggerEnter", Touch());
		Assert.Equal(3, Application.loadedLevel);
		// The reload is expected to leave no object at all, the catcher and the touching Player
		// included.
		Assert.Empty(GameObject.all);
	}

	[Fact]
	public void CrosshairIsDrawnAtTheScreenCentre()
	{
		GUICrosshair crosshair = new GameObject("Camera").AddComponent<GUICrosshair>();
		crosshair.CrosshairTexture = new Texture2D(32, 16);
		GameObject.SendToAll("Start");
		GameObject.SendToAll("OnGUI");
		// The rectangle is placed at (800 - 32) / 2 = 384 and (600 - 16) / 2 = 292, so the 32 x 16
		// texture is centred.
		Assert.Equal((new Rect(384, 292, 32, 16), crosshair.CrosshairTexture), Assert.Single(GUI.draws));
	}

	[Fact]
	public void MusicOutlivesALevelLoadThatDropsTheRest()
	{
		GameObject music = new GameObject("Music");
		music.AddComponent<MusicScript>();
		GameObject.SendToAll("Awake");
		Application.LoadLevel(1);
		// The second Music object, given Awake after the load, must not remain. Only the first
		// object should be left in the list.
		new GameObject("Music").AddComponent<MusicScript>().gameObject.SendMessage("Awake");
		Assert.Equal(new[] { music }, GameObject.all);
	}
}
