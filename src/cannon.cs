/*
 * Fires cannon balls endlessly: wait, play the shoot animation, return to idle, spawn a ball,
 * repeat.
 */
using UnityEngine;
using System.Collections;

public class cannon : MonoBehaviour {

	public GameObject cannonBall;	
	public float seconds;

	Animator anim;
	
	// Use this for initialization
	void Awake () {
		anim = GetComponent<Animator> ();
	}
	void Start () {	
		StartCoroutine (cannonShoot ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator cannonShoot()
	{
		yield return new WaitForSeconds (seconds);
		anim.Play ("cannonShoot");
		yield return new WaitForSeconds (0.4f);
		anim.Play ("cannonIdle");
		Instantiate (cannonBall, transform.position, Quaternion.identity);
		// Restarts the cycle as a new coroutine, so spawns are spaced seconds plus 0.4 apart.
		StartCoroutine (cannonShoot ());
	}
}
