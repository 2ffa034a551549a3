using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Countdown shown in this Text. It flags game over when the text reads "0" during play.
/// </summary>
public class daojishi : MonoBehaviour
{
	public Text loseORplease;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This runs every frame while the text is "0" and play lasts, so the sound and the label
		// repeat until IsPlaying turns false.
		if (GetComponent<Text> ().text == "0"&& playlist.IsPlaying) {
			playlist.IsGameOver = true;
			GameObject.Find ("Loseaudio").GetComponent<AudioSource> ().Play ();
			loseORplease.text = "You Lose";
		}
	}

	void begaindaojishi ()
	{
		StartCoroutine (DoCountDown (int.Parse (GetComponent<Text> ().text)));
	}

	IEnumerator DoCountDown (int alltime)
	{
		// The count only goes down while playing, so a pause holds the shown value. When the count
		// reaches 10 the time icon pulses once, and not again while a pause holds it there.
		while (alltime >= 0) {
			if (alltime == 10 && GetComponent<Text> ().text != "10") {
				iTween.ScaleTo (GameObject.Find ("TimePic").gameObject, iTween.Hash (
                "scale", new Vector3 (0.6f,0.6f,0.6f), 
                "time", 0.5f,
                "delay", 0.1f,
                "easetype", iTween.EaseType.spring));
				GameObject.Find ("warning_time").GetComponent<AudioSource> ().Play ();
				Invoke ("backvaluetimepic", 0.4f);
			}
			GetComponent<Text> ().text = alltime.ToString ();
			yield return new WaitForSeconds (1);
			if (playlist.IsPlaying) {
				alltime--;
			}

		}

	}

	void backvaluetimepic ()
	{
		iTween.ScaleTo (GameObject.Find ("TimePic").gameObject, iTween.Hash (
            "scale", new Vector3 (0.4049881f,0.4049881f,0.4049881f), 
            "time", 0.5f,
            "delay", 0.1f,
            "easetype", iTween.EaseType.spring));
	}
}
