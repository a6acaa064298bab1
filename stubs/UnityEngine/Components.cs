// Stand-in for Unity's built-in components that the game sets or reads: TextMesh, Light,
// ParticleSystem, Animator, and the 2D physics' Rigidbody2D, colliders and collision. Bodies are not
// moved and collisions are not computed: the host delivers OnCollisionEnter2D and OnTriggerEnter2D.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
		public Color32 color;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color32 color;
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	/// <summary>Keeps the state it was told to play.</summary>
	public class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName) => state = stateName;
	}

	public enum ForceMode2D { Impulse }

	/// <summary>Mass 1: an impulse adds to the velocity.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity = velocity + force;
		public void Sleep() { }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
	}

	public class Collision2D
	{
		public Collision2D(GameObject gameObject) => this.gameObject = gameObject;
		public GameObject gameObject { get; }
	}
}
