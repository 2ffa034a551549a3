using UnityEngine;
using UnityEngine.UI;

public class Daoshu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// The label shows 3, then 2 and 1 at one-second steps, and is cleared at three seconds.
	/// </summary>
	void BegainDaoshu(){
		GetComponent<Text>().text="3";
		Invoke("turn2",1);
		Invoke("turn1",2);
		Invoke("turn0",3);
		
	}
	void turn2(){
		GetComponent<Text>().text="2";
	}
	void turn1(){
		GetComponent<Text>().text="1";
	}
	void turn0(){
		GetComponent<Text>().text="";
	}
}
