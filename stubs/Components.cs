// Stand-in for the Unity 4 engine (UnityEngine): the transform, rigidbody, box collider, sound, particles and
// GUI elements that Zombie Racer's scripts use; plain records, with no drawing, sound or physics solver.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return up; }
			set {
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
			}
		}

		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public Vector3 InverseTransformDirection(Vector3 direction) {
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * direction;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(float x, float y, float z) {
			velocity = velocity + new Vector3(x, y, z) * (0.02f / mass);
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other) {
			Vector3 d = transform.position - other.transform.position;
			return Mathf.Abs(d.x) * 2 < size.x + other.size.x && Mathf.Abs(d.y) * 2 < size.y + other.size.y && Mathf.Abs(d.z) * 2 < size.z + other.size.z;
		}
	}

	public class Collision {
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;

		// What 'self' meets: the normal points from the other box to this one.
		internal Collision(Collider other, Collider self) {
			collider = other;
			relativeVelocity = Velocity(self) - Velocity(other);
			contacts = new[] { new ContactPoint { normal = (self.transform.position - other.transform.position).normalized } };
		}

		static Vector3 Velocity(Collider c) {
			return c.rigidbody == null ? new Vector3() : c.rigidbody.velocity;
		}
	}

	public struct ContactPoint {
		public Vector3 normal;
	}

	public class AudioSource : Behaviour {
		public float volume = 1, pitch = 1;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component {
		public void Play() {
		}
	}

	public class Texture2D : Object {
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour {
		public Texture2D texture;
		public Rect pixelInset;

		// The rect whose corner is the transform's x, y times the screen's size, plus pixelInset.
		public Rect GetScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector2 screenPosition) {
			return GetScreenRect().Contains(screenPosition);
		}
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		// What OnGUI drew in the last frame, with the rotation in force, for the screen's print.
		public static readonly List<KeyValuePair<Texture2D, KeyValuePair<Rect, float>>> drawn = new List<KeyValuePair<Texture2D, KeyValuePair<Rect, float>>>();

		public static void DrawTexture(Rect position, Texture2D image) {
			drawn.Add(new KeyValuePair<Texture2D, KeyValuePair<Rect, float>>(image, new KeyValuePair<Rect, float>(position, matrix.angle)));
		}
	}

	// Keeps only the rotation that GUIUtility.RotateAroundPivot adds.
	public struct Matrix4x4 {
		internal float angle;
	}

	public static class GUIUtility {
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
			GUI.matrix.angle += angle;
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, UpArrow }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets the touches, the tilt and the key that is down for each frame.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static KeyCode keyDown;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key) {
			return key == keyDown && key != KeyCode.None;
		}
	}
}
