using UnityEngine;

/// <summary>
/// Holds a TextAsset set in the Inspector; no behaviour of its own.
/// </summary>
public class RepeadLoad : MonoBehaviour {

	public TextAsset asset;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
