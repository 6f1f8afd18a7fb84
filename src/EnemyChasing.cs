/*
 * Moves this enemy toward the `players` transform every frame while the scene's `seen` component
 * has its chase flag on. It faces Gamemanager's first player and switches on the run animation.
 */
using UnityEngine;

public class EnemyChasing : MonoBehaviour {
	public Gamemanager GM;
	public float health;
	public Transform players,destnation;
	public float speed,distance,detect,approachDistance;
	bool run;
	seen seen;
	bool idle=true;
	// Use this for initialization
	void Start () {
		GM =FindObjectOfType (typeof(Gamemanager)) as Gamemanager;
		seen = FindObjectOfType (typeof(seen)) as seen;
	}
	
	// Update is called once per frame
	void Update () {
		GM =FindObjectOfType (typeof(Gamemanager)) as Gamemanager;

		distance = Vector3.Distance (players.transform.position, transform.position);
		if (distance >= 0 && seen.chase) {
			transform.LookAt (GM.players [0].transform);
			seen.anim.SetBool ("brun", true);
			// MoveTowards caps each step at speed times frame time, so speed is in units per
			// second and the enemy never overshoots.
			transform.position = Vector3.MoveTowards (transform.position, players.transform.position, speed * Time.deltaTime);
		}
	}

}
