/*
 * Destroys its object about ten seconds after it first updates.
 */
using UnityEngine;


public class ParticalsAutoDestroy : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
        Destroy(gameObject, 10);
    }
}
