/*
 * Shows one random zombie variant at a time and runs its death: activeZombie hides every variant
 * then shows one, while zombieDeathAnimation blocks further hits, waits five seconds, flags the
 * gameplay manager to spawn another and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class ZombieScript : MonoBehaviour {
    public static ZombieScript instance;
	public GameObject[] zombieObjectArray;
	
	private Animator anim;
	
	private int no;
	// Use this for initialization
	
	void Start () {
        instance = this;
		foreach (GameObject ga in zombieObjectArray) {
			ga.SetActive(false);
		}
	}
	
	public void activeZombieFalse ()
    {
		
		foreach (GameObject ga in zombieObjectArray) {
			ga.SetActive(false);
		}
	}
	
	public void activeZombie ()
    {
		activeZombieFalse ();
		no = Random.Range (0,zombieObjectArray.Length);
		zombieObjectArray [no].SetActive(true);
	}
	
	public IEnumerator zombieDeathAnimation ()
    {
		GamePlayManagerScript.instance.isZombieDeath = true;
        anim = GetComponentInChildren<Animator>();
        // Integer Random.Range excludes its upper bound, so the death animation is 1, 2 or 3.
        anim.SetInteger("randomDeath", Random.Range (1, 4));
        yield return new WaitForSeconds(5);
		GamePlayManagerScript.instance.isAnotherZombie = true;
		activeZombieFalse ();
		gameObject.SetActive (false);
	}
}
