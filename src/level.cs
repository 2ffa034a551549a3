using UnityEngine;
using UnityEngine.UI;

public class level : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Shows "Level: 3" when LevelTextValue is "Level" and playlist.Level is 3.
        GetComponent<Text>().text = language.LevelTextValue +": " + playlist.Level;
		
		
	}
}
