// Stand-in for Unity's 2D physics, sprites, particles, camera and input: not Unity. Bodies move under gravity and
// their velocities; contacts are not detected but sent by the start as messages.

namespace UnityEngine
{
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public RigidbodyType2D bodyType;
		public Vector2 velocity;
		/// <summary>Degrees per second.</summary>
		public float angularVelocity;
		public float gravityScale = 1;

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public void MovePosition(Vector2 target) { position = target; }
		public void AddForce(Vector2 force, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime; }
		public void AddTorque(float torque, ForceMode2D mode) { angularVelocity += mode == ForceMode2D.Impulse ? torque : torque * Time.fixedDeltaTime; }

		internal void Step(float deltaTime)
		{
			if (bodyType == RigidbodyType2D.Dynamic) velocity += new Vector2(0, -9.81f) * (gravityScale * deltaTime);
			if (bodyType == RigidbodyType2D.Static) return;
			position += velocity * deltaTime;
			transform.Rotate(0, 0, angularVelocity * deltaTime);
		}
	}

	public class Collider2D : Behaviour { }

	public class Collision2D
	{
		/// <summary>The other body of the contact.</summary>
		public Rigidbody2D rigidbody;
	}

	/// <summary>Blank placeholder art.</summary>
	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		/// <summary>A unit box at the transform's position, scaled by its local scale.</summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public int particleCount;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Emit(int count) { particleCount += count; }
	}

	public class Camera : Behaviour
	{
		public static Camera main;
		public bool orthographic = true;
		public float orthographicSize = 5;
		public int pixelWidth = 1080, pixelHeight = 1920;
		public float aspect { get { return (float)pixelWidth / pixelHeight; } }

		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			var center = transform.position;
			return new Vector3(center.x + (point.x - 0.5f) * 2 * orthographicSize * aspect, center.y + (point.y - 0.5f) * 2 * orthographicSize, point.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			return ViewportToWorldPoint(new Vector3(point.x / pixelWidth, point.y / pixelHeight, point.z));
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>Set by the start while the pointer is held.</summary>
		public static bool mouseHeld;
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}
}
