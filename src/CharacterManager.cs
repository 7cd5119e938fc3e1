using UnityEngine;

/// <summary>
/// Holds the three playable characters for the other scripts; the first is played at the start.
/// </summary>
public class CharacterManager : MonoBehaviour {

	public GameObject firstCharacter, secondCharacter, thirdCharacter;

	public static GameObject currentCharacter, character1, character2, character3;

	void Start () {
		character1 = firstCharacter;
		character2 = secondCharacter;
		character3 = thirdCharacter;
		currentCharacter = character1;
	}
}
