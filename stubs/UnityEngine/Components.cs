// A stand-in for the Unity engine, which cannot run here: its assets and built-in components. The
// art and sound are blank placeholders that have only a name.
using System;

namespace UnityEngine {
	
	public class Material : Object {
		public Color color = Color.white;
	}
	
	public class Sprite : Object {
		public Bounds bounds;
	}
	
	public class AudioClip : Object {
	}
	
	public class Renderer : Component {
		public Material material;
	}
	
	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
		public Sprite sprite;
	}
	
	/// <summary>
	/// A box of one unit, scaled by the object's local scale.
	/// </summary>
	public class Collider : Component {
		public Bounds bounds {
			get { return new Bounds(transform.position, transform.localScale); }
		}
	}
	
	public class Rigidbody : Component {
		internal Vector3 velocity;
		
		// A force acts for one frame on a body of mass 1.
		public void AddForce(Vector3 force){
			velocity = velocity + force * Time.deltaTime;
		}
	}
	
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip){
			Console.WriteLine("sound " + clip.name + " plays");
		}
	}
	
	/// <summary>
	/// An orthographic camera: one screen unit is one world unit, from the camera's position.
	/// </summary>
	public class Camera : Component {
		public static Camera main {
			get {
				foreach (GameObject gameObject in Engine.Objects){
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null){
						return camera;
					}
				}
				return null;
			}
		}
		
		public Vector3 ScreenToWorldPoint(Vector3 position){
			return transform.position + position;
		}
	}
}
