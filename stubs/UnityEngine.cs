// A plain stand-in for the Unity engine: only what the scripts and the start call.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public static class Maths {
	const float degree = MathF.PI / 180.0F;
	extension(Vector3 vector) {
		public float magnitude => vector.Length();
	}
	extension(Quaternion) {
		public static Quaternion Euler(float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(y * degree, x * degree, z * degree);
		public static Quaternion LookRotation(Vector3 forward) => Quaternion.CreateFromRotationMatrix(System.Numerics.Matrix4x4.CreateWorld(Vector3.Zero, -forward, Vector3.UnitY));
	}
}

public class Component {
	public Transform transform;
	public T GetComponent<T>() => transform.components.OfType<T>().FirstOrDefault();
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.Identity;
	public List<Component> components = [];
	public Transform() {
		transform = this;
		components.Add(this);
	}
	public T AddComponent<T>() where T : Component, new() {
		T component = new T { transform = this };
		components.Add(component);
		return component;
	}
	public void SendMessage(string name, params object[] args) {
		foreach (Component component in components) {
			component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
		}
	}
}

public class MonoBehaviour : Component {
	public static List<IEnumerator> coroutines = [];
	public void StartCoroutine(string name) {
		IEnumerator routine = (IEnumerator)GetType().GetMethod(name).Invoke(this, null);
		if (routine.MoveNext()) { coroutines.Add(routine); }
	}
}

public class Animator : Component {
	public float speed = 1.0F;
	public string trigger;
	public void SetTrigger(string name) => trigger = name;
}

public class Collider : Component { }

public class Camera : Component {
	public static Camera main;
}

public class AudioClip { }

public static class AudioSource {
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Console.WriteLine($"sound at {position}, volume {volume}");
}

public enum KeyCode { Space, Escape }

public static class Input {
	public static string[] words = [];
	public static bool firstFrame;
	/// <summary>
	/// This stub gives -1, 0 or 1 at once from the typed words, unlike Unity, which smooths
	/// keyboard axes over several frames.
	/// </summary>
	public static float GetAxis(string axis) => axis == "Horizontal" ? Held("right") - Held("left") : Held("up") - Held("down");
	static float Held(string word) => words.Contains(word) ? 1.0F : 0.0F;
	public static bool GetKeyDown(KeyCode key) => firstFrame && words.Contains(key.ToString().ToLower());
	public static bool GetMouseButtonDown(int button) => firstFrame && button == 0 && words.Contains("click");
}

public static class Application {
	public static string loadedLevelName;
	public static void LoadLevel(string name) => loadedLevelName = name;
	public static void Quit() => Environment.Exit(0);
}

public static class Screen {
	public static bool showCursor = true;
}

public static class Time {
	/// <summary>
	/// This stub fixes deltaTime at 0.02, unlike Unity, where it is the measured length of each
	/// frame.
	/// </summary>
	public const float deltaTime = 0.02F, fixedDeltaTime = 0.02F;
}
