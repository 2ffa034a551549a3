/*
 * Moves its object forward by speed world units every frame, not scaled by frame time, plays
 * play_2 one second after Start and destroys itself after lifeTime seconds, 3 by default.
 */
using UnityEngine;

public class Proyectile_Simple : MonoBehaviour {

	public  AudioSource play_2;
	private bool hitTest = true;
	public float lifeTime = 3f;
	public float speed = 5f;
	
	private bool moving;
	// Use this for initialization
	void Start () {
		moving = true;
		Destroy(this.gameObject, lifeTime);
		Invoke("playaudio",1);
	}
	
	// Update is called once per frame
	void Update () {
		if (moving)
			this.transform.Translate(this.transform.forward * speed, Space.World);
	}
	void playaudio (){
		play_2.Play();
	}

	void OnCollisionEnter(Collision collision) {	

	}
	void  DestroyProyectile (){
		Destroy(this.gameObject);
	}
}
