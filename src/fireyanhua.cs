/*
 * Fires one shot. GoFire moves this object one unit down its local y axis, and paotongweizhi
 * raises it back 0.1 s later. Each shot spawns the prefab at this position, aimed at gunPivot,
 * with up to 7.5 degrees of random yaw.
 */
using UnityEngine;

public class fireyanhua : MonoBehaviour {
	public GameObject proyectilePrefab;         //Bullet prefab
	public Transform gunPivot;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void GoFire () {
		
		gameObject.transform.Translate(0,-1f,0);
		Invoke("paotongweizhi", 0.1f);

		GameObject effect = GameObject.Instantiate(proyectilePrefab, transform.position,transform.rotation) as GameObject;

		effect.transform.LookAt(gunPivot.transform);
		effect.transform.Rotate(0, Random.Range(-7.5f, 7.5f), 0);
	}

	void paotongweizhi ()
	{
		gameObject.transform.Translate(0,1f,0);
	}



}
