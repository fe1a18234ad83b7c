// A stand-in for the Unity engine, which cannot run here: its value types and static classes.
using System;

namespace UnityEngine {
	
	public struct Vector2 {
		public float x;
		public float y;
		
		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
		
		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y); } }
		
		public static Vector2 operator +(Vector2 a, Vector2 b){ return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b){ return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0f); }
	}
	
	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		
		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		
		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }
		
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a){ return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
	}
	
	public struct Quaternion {
		float x, y, z, w;
		
		Quaternion(float x, float y, float z, float w){
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		
		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }
		
		// Unity's order: about z, then x, then y, in degrees.
		internal static Quaternion Euler(Vector3 degrees){
			Func<float, float> s = a => (float) Math.Sin(a * Math.PI / 360.0);
			Func<float, float> c = a => (float) Math.Cos(a * Math.PI / 360.0);
			return new Quaternion(0f, s(degrees.y), 0f, c(degrees.y))
				* new Quaternion(s(degrees.x), 0f, 0f, c(degrees.x))
				* new Quaternion(0f, 0f, s(degrees.z), c(degrees.z));
		}
		
		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		
		public static Vector3 operator *(Quaternion q, Vector3 v){
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}
	
	public struct Color {
		public float r;
		public float g;
		public float b;
		
		public Color(float r, float g, float b){
			this.r = r;
			this.g = g;
			this.b = b;
		}
		
		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}
	
	public struct Bounds {
		internal Vector3 center;
		public Vector3 size;
		
		public Bounds(Vector3 center, Vector3 size){
			this.center = center;
			this.size = size;
		}
		
		public Vector3 extents { get { return size * 0.5f; } }
	}
	
	public static class Mathf {
		public static float Sin(float f){ return (float) Math.Sin(f); }
		public static float Cos(float f){ return (float) Math.Cos(f); }
		public static float Clamp(float value, float min, float max){ return Math.Max(min, Math.Min(max, value)); }
	}
	
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get { return 1f / 60f; } }
	}
	
	public enum KeyCode {
		Return
	}
	
	public static class Input {
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get; internal set; }
		
		public static bool GetKey(KeyCode key){
			return Engine.key == key;
		}
	}
	
	public static class Application {
		public static void LoadLevel(int index){
			Console.WriteLine("level " + index + " loads");
			Engine.levelToLoad = index;
		}
	}
}
