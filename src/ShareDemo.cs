/*
 * Builds share payloads for WeChat chats and Moments through the ShareSDK component on the same
 * GameObject, and receives results through three handlers registered in Start. A friend share
 * raises a flag that OnApplicationFocus consumes when the app regains focus, telling the Canvas to
 * grant coins. A successful authorization chains into a user-info request, whose result fills the
 * static UserContent list. Capture saves a screenshot and shares that image once the file exists.
 */
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using cn.sharesdk.unity3d;
using UnityEngine.SceneManagement;

public class ShareDemo : MonoBehaviour
{
	private ShareSDK shareSdk;
    /// <summary>
    /// Filled only by GetUserInfoResultHandler, in a fixed order: index 0 openid, 1 nickname, 2
    /// headimgurl, 3 unionid, 4 province, 5 city, 6 sex. Being static, it can be read without a
    /// reference to this component.
    /// </summary>
    public static ArrayList UserContent = new ArrayList();
    /// <summary>
    /// Set to 1 by OnShareFriend and reset to 0 by OnApplicationFocus, so each friend share grants
    /// coins once when the player returns.
    /// </summary>
    int isshare=0;
    // Use this for initialization
    void Start()
	{
		// Every share and auth call below depends on this lookup, so a ShareSDK component must sit
		// on this GameObject.
		shareSdk = this.GetComponent<ShareSDK>();
		//监听分享结果，对分享结果进行处理。
		shareSdk.shareHandler += ShareResultHandler;
		//监听授权结果
		shareSdk.authHandler += AuthResultHandler;
		//监听获取平台用户信息结果
		shareSdk.showUserHandler += GetUserInfoResultHandler;
	}
    void OnApplicationFocus(bool isFocus)
    {
        if (isFocus == true)
        {
            // Checking the flag keeps ordinary app switches from triggering the coin reward.
            if (isshare == 1)
            {
                // SendMessage calls addcoinOK on the scripts of the object named Canvas; clearing
                // the flag afterwards stops a later focus return from repeating it.
                GameObject.Find("Canvas").gameObject.SendMessage("addcoinOK");
                isshare = 0;
            }
            UnityEngine.Debug.Log("切回来"+isFocus);
        }
        else {
            UnityEngine.Debug.Log("切出去"+ isFocus);
        }
    }
	public void  OnShareFriend()
	{
		Camera.main.GetComponent<playlist>().buttonpush.Play();
		//初始化ShareContent对象，并设置要分享的协议、图片以及分享方式。
		ShareContent content = new ShareContent();
		// The text captures playlist.Level and playlist.missioncount as they are at share time.
		content.SetText("听声辨位放烟花！我的闯关数:" + playlist.Level + "  " + "音符战斗力:"+playlist.missioncount + "  " + "不服来战！够胆敢来和我比拼一下吗？带上耳机方位感最佳!");
        content.SetImageUrl("http://www.game-studio.example/erpan.png");
        content.SetTitle("耳畔烟花-听力记忆力达人PK首选新型创意游戏");
        content.SetTitleUrl("http://www.game-studio.example/ears-of-fireworks-耳畔烟花-正式登陆appstore/");
        content.SetSite("耳畔烟花");
        content.SetSiteUrl("http://www.game-studio.example/ears-of-fireworks-耳畔烟花-正式登陆appstore/");
        content.SetUrl("http://www.game-studio.example/ears-of-fireworks-耳畔烟花-正式登陆appstore/");
        content.SetComment("听力记忆力大人挑战必备！带上耳机方位感最佳");
        content.SetShareType((int)ContentType.Webpage);
        
        shareSdk.ShareContent(PlatformType.WeChat, content);
        // The flag is raised as soon as the share is requested, not on a success result, so
        // returning to the app grants coins whatever the share outcome.
        isshare = 1;
    }
	public void  OnSharePYQ()
	{
        Camera.main.GetComponent<playlist>().buttonpush.Play();
        //初始化ShareContent对象，并设置要分享的协议、图片以及分享方式。
        ShareContent content = new ShareContent();
        content.SetText("听声辨位放烟花！呈上战绩：闯关数：不服来战！够胆敢来和我比拼一下吗？听力记忆达人切磋必备！带上耳机方位感最佳！");
        content.SetImageUrl("http://www.game-studio.example/erpan.png");
        content.SetTitle("听声辨位放烟花！我的闯关数:" + playlist.Level + "音符战斗力:" + playlist.missioncount + "不服来战！够胆敢来和我比拼一下吗？");
        content.SetTitleUrl("http://www.game-studio.example/ears-of-fireworks-耳畔烟花-正式登陆appstore/");
        content.SetSite("耳畔烟花");
        content.SetSiteUrl("http://www.game-studio.example/ears-of-fireworks-耳畔烟花-正式登陆appstore/");
        content.SetUrl("http://www.game-studio.example/ears-of-fireworks-耳畔烟花-正式登陆appstore/");
        content.SetComment("听力记忆力大人挑战必备！带上耳机方位感最佳！");
        content.SetShareType((int)ContentType.Webpage);
        // This Moments share puts the score in the title rather than the text, and raises no coin
        // flag.
        shareSdk.ShareContent(PlatformType.WeChatMoments, content);
    }

    public void OnShareClick()
	{
		ShareContent content = new ShareContent();
        // The Login scene shares a general invitation to Moments; any other scene shares a room
        // invitation to a WeChat chat.
        if (SceneManager.GetActiveScene().name == "Login")
        {
            content.SetText("激情斗牛2，随时随地约战斗起来！亲，大家在等你噢！");
            content.SetImageUrl("http://www.game-studio.example/logo.png");
            content.SetTitle("棋牌大亨");
            content.SetTitleUrl("http://www.download-portal.example/down");
            content.SetSite("示例工作室");
            content.SetSiteUrl("http://www.download-portal.example/down");
            content.SetUrl("http://www.download-portal.example/down");
            content.SetComment("激情斗牛，模拟仿真搓牌，5种玩法模式，尽情体验！");
            content.SetShareType((int)ContentType.Webpage);
            shareSdk.ShareContent(PlatformType.WeChatMoments, content);
        }
        else {
            content.SetText("底分：2");
            content.SetImageUrl("http://www.game-studio.example/logo.png");
            content.SetTitle("棋牌大亨 【房间号 2");
            content.SetTitleUrl("http://www.download-portal.example/down");
            content.SetSite("示例工作室");
            content.SetSiteUrl("http://www.download-portal.example/down");
            content.SetUrl("http://www.download-portal.example/down");
            content.SetComment("激情斗牛，模拟仿真搓牌，5种玩法模式，尽情体验！");
            content.SetShareType((int)ContentType.Webpage);
            shareSdk.ShareContent(PlatformType.WeChat, content);
        }
	}

	public void Capture()
	{
	    // Seconds since the Unix epoch: ticks are 100 ns, so dividing by 10,000,000 converts them,
	    // e.g. 25,000,000 ticks gives 2. The name is therefore unique per second.
	    long time = (DateTime.Now.ToUniversalTime().Ticks - new DateTime(1970, 1, 1, 0, 0, 0, 0).Ticks) / 10000000;
        string picName = time + "Shot4Share.png";

	    ShareContent content = new ShareContent();
        //分享类型设置为图片
        content.SetShareType((int)ContentType.Image);
        //截屏
        UnityEngine.Application.CaptureScreenshot(picName);
	    //设置分享图片的文件路径
        content.SetImagePath(Application.persistentDataPath + "/" + picName);

	    //调用ShareSDK图片分享
	    StartCoroutine(ShareWhenSaved(content, Application.persistentDataPath + "/" + picName));
	}

	/// <summary>
	/// The screenshot is written at the end of the frame, so the share waits until its file is there.
	/// </summary>
	IEnumerator ShareWhenSaved(ShareContent content, string path)
	{
		// Polls once per frame with no time limit.
		while (!System.IO.File.Exists(path))
			yield return null;
		shareSdk.ShareContent(PlatformType.WeChat, content);
	}

	void ShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
	{

		if (state == ResponseState.Success) 
		{
        }
		else if (state == ResponseState.Fail) 
		{
		}
		else if (state == ResponseState.Cancel) 
		{
		}
	}

	//登录授权
	public void OnAuthClick()
	{
		shareSdk.Authorize(PlatformType.WeChat);
	}

	//授权返回
	void AuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
	{
		if (state == ResponseState.Success)
		{
			// Requests the profile on the same platform; the result arrives in
			// GetUserInfoResultHandler.
			shareSdk.GetUserInfo(type);
		}
		else if (state == ResponseState.Fail)
		{
		}
		else if (state == ResponseState.Cancel)
		{
		}

	}
	//获取用户资料返回结果
	void GetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
	{
		if (state == ResponseState.Success)
		{
		    if (type == PlatformType.WeChat)
		    {
                // Clearing first leaves exactly seven entries after each successful fetch.
                UserContent.Clear();
                // A missing key reads as null from the Hashtable, so these casts store null, while
                // sex goes through ToString and therefore needs a value.
                UserContent.Add((string)result["openid"]);  //openid
                UserContent.Add((string)result["nickname"]);  //昵称
                UserContent.Add((string)result["headimgurl"]);  //头像
                UserContent.Add((string)result["unionid"]);  //unionid
                UserContent.Add((string)result["province"]);  //province
                UserContent.Add((string)result["city"]);//city
                UserContent.Add(result["sex"].ToString());//sex
		    }
            
		}
		else if (state == ResponseState.Fail)
		{
        }
		else if (state == ResponseState.Cancel)
		{
		}
	}
}
