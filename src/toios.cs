/*
 * Handles a string reply from iOS native code. The value "1" asks an "appstoreReview" object to
 * run openplayerModel; any other value hides the three share objects and the share menu button.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine.UI;

public class toios : MonoBehaviour {


    //调用
 
    [DllImport("__Internal")]
    private static extern void _dirdialog();
    public GameObject share1;
    public GameObject share2;
    public GameObject share3;
    // Use this for initialization
    void Start ()
    {

        receivethismessage();
    }

	// Update is called once per frame
	void Update () {
		
	}

    //把当前这个方法，重定向到iOS的native层，当做游戏启动之初干的事情。
    public static void receivethismessage()
    {


    }
    public void receiveiosmessage(string backvalue)
    {
        Debug.Log("收到IOS返回¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥"+backvalue);
        if (backvalue == "1")
        {
           
            // GameObject.Find returns null when no active object has this name, so the message is
            // skipped in that case.
            if (GameObject.Find("appstoreReview"))
            {
                GameObject.Find("appstoreReview").SendMessage("openplayerModel");
            }
        }
        else
        {
            share1.SetActive(false);
            share2.SetActive(false);
            share3.SetActive(false);
            GameObject.Find("Canvas/StartIN/MenuButton/fenxiang").gameObject.SetActive(false);
        }
    }


}
