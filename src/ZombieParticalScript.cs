/*
 * Holds a particle object that gameplay turns on per hit, off on release.
 */
using UnityEngine;

public class ZombieParticalScript : MonoBehaviour {

	public GameObject particleEffect;
}
