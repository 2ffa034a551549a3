/*
 * Shows right or wrong feedback on an EasyButton and records it in playlist's static counters.
 * Update keeps the button active only while playlist.IsPlaying. turnpic(1) counts a right answer.
 * turnpic(2) counts a wrong one only if hearts remain: it plays a sound, dims a heart and sends
 * the saved state string to the Main Camera's savefile. Both cases show their texture for half a
 * second before turnoldpic restores Oldpic.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonTurnSmeilOrKu : MonoBehaviour {
	
	public Texture2D smeilpic;
	public Texture2D kupic;
	public Texture2D Oldpic;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(playlist.IsPlaying){
			GetComponent<EasyButton>().isActivated=true;
		}else{
			GetComponent<EasyButton>().isActivated=false;
		}
	}
	
	void  turnpic ( int turnwhat  ){
		if(turnwhat==1){
			this.GetComponent<EasyButton>().NormalTexture=smeilpic;
			playlist.missioncountright++;
			Invoke("turnoldpic",0.5f);
		}else if(turnwhat==2&&playlist.xincount>0){
			this.GetComponent<EasyButton>().NormalTexture=kupic;
			playlist.missioncountwrong++;
			GameObject.Find("wrongaudio").GetComponent<AudioSource>().Play();
			Invoke("turnoldpic",0.5f);
			playlist.xincount--;
			
			// xincount drops first, so with 3 hearts left xin_2 is the heart dimmed.
			GameObject.Find("xin_"+playlist.xincount).transform.localScale=Vector3.one*0.5f;
			iTween.ScaleTo(GameObject.Find("xin_"+playlist.xincount).gameObject,iTween.Hash( "scale",Vector3.one,"time", 0.5f,"delay",0.1f,"easetype",iTween.EaseType.spring ));
			GameObject.Find("xin_"+playlist.xincount).GetComponent<Image>().sprite=Resources.Load("icon_heart_dimmed", typeof(Sprite)) as Sprite;
			//SAVE TO FILE
			string tempload=playlist.Level+"-"+playlist.Coincount+"-"+playlist.repeatbecount+"-"+playlist.timeBecount+"-"+playlist.scoreTextsave+"-"+playlist.xincount;
			GameObject.Find("Main Camera").SendMessage("savefile",(tempload));
		}
	}
	
	void turnoldpic (){
		this.GetComponent<EasyButton>().NormalTexture=Oldpic;
	}
}
