// Stand-ins for outside code that cannot be had: the Google Analytics plug-in, the EasyTween and
// TweenScale UI tweens, and Unity's Standard Assets characters. Only what the game calls.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title) { Debug.Log("Analytics screen: " + title); }
}

public class EasyTween : MonoBehaviour
{
	public void OpenCloseObjectAnimation() { gameObject.SetActive(!gameObject.activeSelf); }
}

public class TweenScale : MonoBehaviour { }

namespace UnityStandardAssets.Characters.ThirdPerson
{
	/// <summary>Moving by input needs a device, which there is not; ismove only says whether it may.</summary>
	public class ThirdPersonUserControl : MonoBehaviour
	{
		public bool ismove = true;
	}

	public class AICharacterControl : MonoBehaviour
	{
		public Transform target;

		void Update()
		{
			if (target != null) GetComponent<NavMeshAgent>().SetDestination(target.position);
		}
	}
}
