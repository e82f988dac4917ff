// A stand-in for the Unity engine, which can't be had here: the rest of what the scripts call.
// Nothing is simulated: the engine's part sets Time and the axes, and delivers the messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float time;
		public static float deltaTime;
	}

	// The input device's stand-in: it answers the values that the engine's part sets, else 0.
	public static class Input {

		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis (string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool freezeRotation;
		public Vector3 velocity;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioSource : Component {

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine(message);
		}

		public static void Log (object message, Object context) {
			Console.WriteLine(message);
		}
	}

	public static class Application {

		public static string loadedLevelName { get; private set; }

		// Ends the current level, so its objects and waiting calls are gone. Scenes are not written
		// here, so the new level is empty.
		public static void LoadLevel (string name) {
			GameObject.level.Clear();
			MonoBehaviour.invokes.Clear();
			loadedLevelName = name;
		}
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
