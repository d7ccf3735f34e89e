/*
 * Runs the game scripts headlessly from console lines: each line gives the input words and an
 * optional frame count, and the loop steps that many frames, then prints the scene state. A frame
 * sends Start on its first step, then FixedUpdate, the seat trigger check, Update, coroutine steps
 * and LateUpdate to every object. A level change made during a frame reloads the scene when that
 * frame ends.
 */
using UnityEngine;

public static class Example {
	static string scene;
	static List<Transform> objects;
	static Transform player, seat;
	static Animator animator;
	static bool inZone;
	static int frame;

	public static void Main() {
		Load("TitleScene");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Input.words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A final number is the frame count, so "right 50" runs 50 frames holding right;
			// without one, a single frame runs.
			int frames = int.TryParse(Input.words.LastOrDefault(), out int count) ? count : 1;
			for (int i = 0; i < frames; i++) {
				Input.firstFrame = i == 0;
				Frame();
			}
			Console.WriteLine(player == null ? $"TitleScene, cursor shown: {Screen.showCursor}" : $"MainScene: {animator.trigger} at {player.position}, turned {player.rotation}");
		}
	}

	static void Frame() {
		if (++frame == 1) { Send("Start"); }
		Send("FixedUpdate");
		if (player != null) {
			bool inside = Vector3.Distance(player.position, seat.position) <= 1.0F;
			// The message fires only on the frame the player first comes within 1 unit of the
			// seat, not while it stays there.
			if (inside && !inZone) { seat.SendMessage("OnTriggerEnter", player.GetComponent<Collider>()); }
			inZone = inside;
			// The walk clip's animation events, one every half second.
			if (animator.trigger == "Walk" && frame % 25 == 0) {
				player.SendMessage(frame % 50 == 25 ? "StepSound" : "StepSound2");
			}
		}
		Send("Update");
		// After Update, each coroutine moves one step, and any whose MoveNext returns false is
		// dropped.
		MonoBehaviour.coroutines.RemoveAll(routine => !routine.MoveNext());
		Send("LateUpdate");
		if (Application.loadedLevelName != scene) { Load(Application.loadedLevelName); }
	}

	static void Send(string name) {
		foreach (Transform item in objects) { item.SendMessage(name); }
	}

	static void Load(string name) {
		scene = Application.loadedLevelName = name;
		frame = 0;
		inZone = false;
		MonoBehaviour.coroutines.Clear();
		player = seat = null;
		if (name != "MainScene") {
			objects = [new Transform()];
			objects[0].AddComponent<StartScript>();
			return;
		}
		player = new Transform { position = new Vector3(38.0F, -6.0F, 0.0F) };
		animator = player.AddComponent<Animator>();
		player.AddComponent<Collider>();
		player.AddComponent<PlayerController>().footstepclip = new AudioClip();
		Transform camera = new Transform { position = new Vector3(38.0F, -3.0F, -6.0F) };
		Camera.main = camera.AddComponent<Camera>();
		camera.AddComponent<Follow>().target = player;
		seat = new Transform { position = new Vector3(38.0F, -6.0F, 4.0F) };
		seat.AddComponent<Trigger>();
		objects = [player, camera, seat];
	}
}
