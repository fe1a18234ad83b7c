// A stand-in for the Unity engine, which cannot run here: objects, components and behaviours.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	
	public class Object {
		public string name;
		
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			return Engine.Copy((GameObject) original, position, rotation);
		}
		
		public static void Destroy(Object obj){
			Engine.doomed.Add(obj);
		}
		
		public static Object[] FindObjectsOfType(Type type){
			List<Object> found = new List<Object>();
			foreach (GameObject gameObject in Engine.Objects){
				found.AddRange(gameObject.components.FindAll(type.IsInstanceOfType));
			}
			return found.ToArray();
		}
	}
	
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}
	
	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awake;
		internal bool started;
	}
	
	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time){
			Engine.invokes.Add((Time.time + time, this, methodName));
		}
	}
	
	public sealed class GameObject : Object {
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool asset;
		
		public GameObject(string name){
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}
		
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		
		public T GetComponent<T>() where T : Component {
			foreach (Component component in components){
				if (component is T){
					return (T) component;
				}
			}
			return null;
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T component = Attach(new T());
			Engine.Wake(component);
			return component;
		}
		
		internal T Attach<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public void SetActive(bool value){
			if (active == value){
				return;
			}
			active = value;
			foreach (Behaviour behaviour in Engine.Behaviours(Engine.Hierarchy(this))){
				if (value){
					Engine.Wake(behaviour);
				} else if (behaviour.awake){
					Engine.Send(behaviour, "OnDisable");
				}
			}
		}
	}
	
	public sealed class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal Quaternion localRotation = Quaternion.identity;
		Transform _parent;
		
		public Transform parent {
			get { return _parent; }
			set {
				// As in Unity, the object keeps its place in the world when it changes parent.
				Vector3 keep = position;
				_parent = value;
				position = keep;
			}
		}
		
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		
		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
		}
		
		public Vector3 localEulerAngles {
			set { localRotation = Quaternion.Euler(value); }
		}
		
		public Vector3 right {
			get { return rotation * Vector3.right; }
		}
		
		public void Rotate(Vector3 eulerAngles){
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}
		
		public void Translate(float x, float y, float z){
			position = position + rotation * new Vector3(x, y, z);
		}
	}
}
