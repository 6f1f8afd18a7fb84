using UnityEngine;

/// <summary>
/// Holds the player objects; enemies face the first one.
/// </summary>
public class Gamemanager : MonoBehaviour {
	public GameObject[] players;
}
