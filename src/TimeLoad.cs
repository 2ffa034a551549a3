/*
 * Empty MonoBehaviour whose Start and Update callbacks perform no work.
 */
using UnityEngine;

public class TimeLoad : MonoBehaviour {

	
	void Start () {
		
	}
	
	
	void Update () {
		
	}
}
