// Stand-in for Unity's built-in components, its UI and its ad service: only the members the
// game's scripts call. A NavMeshAgent walks straight toward its destination; there is no sound,
// physics, animation or rendering.

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class AudioListener : Behaviour { }
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public float drag;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
	}

	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 destination;
		bool hasDestination;

		public void SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
		}

		void Update()
		{
			if (!hasDestination) return;
			Vector3 way = destination - transform.position;
			float left = way.magnitude - stoppingDistance;
			if (left > 0) transform.position = transform.position + way * (System.Math.Min(speed * Time.deltaTime, left) / way.magnitude);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>A plain stand-in of the ad service: ready once initialized, and each ad shown is printed.</summary>
	public static class Advertisement
	{
		internal static bool initialized;
		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static void Show() { Debug.Log("Advertisement shown"); }
	}
}
