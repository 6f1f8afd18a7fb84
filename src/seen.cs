using UnityEngine;

/// <summary>
/// Set once the player is seen: chase starts the enemies, and anim is the enemy's Animator.
/// </summary>
public class seen : MonoBehaviour {
	public bool chase;
	public Animator anim;
}
