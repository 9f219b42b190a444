// Stand-in for the Unity engine: only what the scripts, example and tests call. No renderer, no scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	internal bool kept;

	public static void DontDestroyOnLoad(Object target) => target.kept = true;

	/// <summary>
	/// The object is removed at once, and the cast makes a component target throw. Unity defers
	/// destruction to the end of the frame and accepts components.
	/// </summary>
	public static void Destroy(Object target) => GameObject.all.Remove((GameObject)target);
}

public class GameObject : Object
{
	public static List<GameObject> all = new();
	List<Component> components = new();
	public Transform transform;
	public string name;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		all.Add(this);
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	// Calls the method, private ones too, on each script of the object that has it.
	public void SendMessage(string methodName, object value = null)
	{
		// A method that no component has is skipped silently here, whereas Unity's SendMessage by
		// default logs an error.
		foreach (Component component in components)
			component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : new[] { value });
	}

	public static void SendToAll(string methodName)
	{
		foreach (GameObject gameObject in all.ToArray())
			gameObject.SendMessage(methodName);
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string name => gameObject.name;

	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component;

public class Transform : Component
{
	Vector3 localPosition;
	public Transform parent;
	public Vector3 eulerAngles;

	public Vector3 position
	{
		// Only the parent's position is added; the parent's rotation and scale, which Unity's
		// transform applies, are ignored.
		get => parent == null ? localPosition : parent.position + localPosition;
		set => localPosition = parent == null ? value : value - parent.position;
	}

	/// <summary>
	/// Angles simply accumulate here, whereas Unity reports eulerAngles wrapped into 0 to 360.
	/// </summary>
	public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
}

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 up => new(0, 1, 0);
	public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
	public static Vector3 operator -(Vector3 a) => a * -1;
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public record struct Rect(float x, float y, float width, float height);

public record struct Ray(Vector3 origin, Vector3 direction);

public record struct Bounds(Vector3 center, Vector3 size)
{
	public Vector3 min => center - size * 0.5f;
	public Vector3 max => center + size * 0.5f;
}

public record struct RaycastHit(Vector3 point, Collider collider)
{
	public Transform transform => collider.transform;
}

// A box centred on its object's position.
public class Collider : Component
{
	public Vector3 size;
	public Bounds bounds => new(transform.position, size);
}

public static class Physics
{
	public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Cast(ray.origin, 0, ray.direction, out hit, maxDistance);

	public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit) => Cast(origin, radius, direction, out hit, float.PositiveInfinity);

	// The nearest live box, grown by the radius (0 for a ray), that the path enters; not one it starts in.
	static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance)
	{
		hit = default;
		foreach (Collider collider in GameObject.all.Select(gameObject => gameObject.GetComponent<Collider>()).OfType<Collider>())
		{
			Vector3 low = collider.bounds.min, high = collider.bounds.max;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float a = (low[axis] - radius - origin[axis]) / direction[axis], b = (high[axis] + radius - origin[axis]) / direction[axis];
				enter = Math.Max(enter, Math.Min(a, b));
				exit = Math.Min(exit, Math.Max(a, b));
			}
			if (enter >= 0 && enter <= exit && enter <= maxDistance)
			{
				Vector3 centre = origin + direction * enter;
				hit = new(new(Math.Clamp(centre.x, low.x, high.x), Math.Clamp(centre.y, low.y, high.y), Math.Clamp(centre.z, low.z, high.z)), collider);
				maxDistance = enter;
			}
		}
		return hit.collider != null;
	}
}

public class Camera : Component
{
	/// <summary>
	/// The first live camera is taken, and this throws if there is none. Unity returns the camera
	/// tagged MainCamera, or null.
	/// </summary>
	public static Camera main => GameObject.all.Select(gameObject => gameObject.GetComponent<Camera>()).OfType<Camera>().First();

	// A pinhole one screen height from the screen, turned about y.
	public Ray ScreenPointToRay(Vector3 position)
	{
		float x = (position.x - Screen.width / 2f) / Screen.height, turn = transform.eulerAngles.y * MathF.PI / 180;
		return new(transform.position, new(x * MathF.Cos(turn) + MathF.Sin(turn), position.y / Screen.height - 0.5f, MathF.Cos(turn) - x * MathF.Sin(turn)));
	}
}

// Values that the engine's part sets.
public static class Input
{
	public static Vector3 mousePosition;
	public static int releasedButton = -1;

	public static bool GetMouseButtonUp(int button) => button == releasedButton;
}

public static class Screen
{
	public static int width, height;
	public static bool lockCursor;
}

public static class Time
{
	public static float deltaTime;
}

// Scenes are not written: a load records the level and drops each live object not kept.
public static class Application
{
	public static int loadedLevel;

	public static void LoadLevel(int index)
	{
		loadedLevel = index;
		GameObject.all.RemoveAll(gameObject => !gameObject.kept);
	}
}

public class Texture2D(int width, int height)
{
	public int width = width, height = height;
}

public static class GUI
{
	// Each draw, for the engine's part to read.
	public static List<(Rect position, Texture2D image)> draws = new();

	public static void DrawTexture(Rect position, Texture2D image) => draws.Add((position, image));
}
