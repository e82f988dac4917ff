// A stand-in for the Unity engine, which can't be had here: GameObject, with the members that the
// scripts call and, for the engine's part, AddComponent and SendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public sealed class GameObject : Object {

		// The objects of the current level; Application.LoadLevel ends it.
		internal static List<GameObject> level = new List<GameObject>();

		public string name;
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject () : this("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			level.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		// The object itself first, then its children depth-first.
		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++) {
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		// Delivers the message to each script on this object that has a method of that name, then
		// runs the invoked calls that are due.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				MonoBehaviour.Call(script, methodName, value);
			}
			MonoBehaviour.RunInvokes();
		}

		public static GameObject Find (string name) {
			return level.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return level.Find(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return level.FindAll(o => o.tag == tag).ToArray();
		}
	}
}
