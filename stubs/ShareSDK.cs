// Stand-in for the ShareSDK sharing and WeChat sign-in service (cn.sharesdk.unity3d): a plain one.
// A share prints the platform and the content that the script set and succeeds; an image share
// whose file is not there fails. Sign-in succeeds only with a WeChat account that the person
// running the game gives
// (WECHAT_ACCOUNT=openid=...;nickname=...;headimgurl=...;unionid=...;province=...;city=...;sex=...),
// whose fields the user info then holds. Every answer comes on a later frame.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType
	{
		WeChat,
		WeChatMoments
	}

	public enum ContentType
	{
		Webpage,
		Image
	}

	public enum ResponseState
	{
		Success,
		Fail,
		Cancel
	}

	public delegate void ResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result);

	public class ShareContent
	{
		List<string> fields = new List<string>();
		internal string imagePath;

		void Set(string field, object value) { fields.Add(field + "=" + value); }
		public void SetText(string text) { Set("text", text); }
		public void SetImageUrl(string url) { Set("imageUrl", url); }
		public void SetTitle(string title) { Set("title", title); }
		public void SetTitleUrl(string url) { Set("titleUrl", url); }
		public void SetSite(string site) { Set("site", site); }
		public void SetSiteUrl(string url) { Set("siteUrl", url); }
		public void SetUrl(string url) { Set("url", url); }
		public void SetComment(string comment) { Set("comment", comment); }
		public void SetShareType(int type) { Set("shareType", (ContentType)type); }
		public void SetImagePath(string path) { Set("imagePath", imagePath = path); }

		public override string ToString()
		{
			return string.Join("\n  ", fields);
		}
	}

	public class ShareSDK : MonoBehaviour
	{
		public event ResultHandler shareHandler;
		public event ResultHandler authHandler;
		public event ResultHandler showUserHandler;
		int reqID;

		public int ShareContent(PlatformType platform, ShareContent content)
		{
			if (content.imagePath != null && !File.Exists(content.imagePath))
			{
				Debug.Log("ShareSDK: share to " + platform + " failed, no image at " + content.imagePath);
				return Answer(shareHandler, platform, ResponseState.Fail, null);
			}
			Debug.Log("ShareSDK: share to " + platform + "\n  " + content);
			return Answer(shareHandler, platform, ResponseState.Success, null);
		}

		public int Authorize(PlatformType platform)
		{
			Hashtable account = Engine.Pairs("WECHAT_ACCOUNT");
			Debug.Log("ShareSDK: authorize " + platform + (account == null ? ": no account" : ": " + account["nickname"]));
			return Answer(authHandler, platform, account == null ? ResponseState.Fail : ResponseState.Success, null);
		}

		public int GetUserInfo(PlatformType platform)
		{
			Hashtable account = Engine.Pairs("WECHAT_ACCOUNT");
			return Answer(showUserHandler, platform, account == null ? ResponseState.Fail : ResponseState.Success, account);
		}

		int Answer(ResultHandler handler, PlatformType platform, ResponseState state, Hashtable result)
		{
			int id = ++reqID;
			if (handler != null)
				Engine.Later(() => handler(id, state, platform, result));
			return id;
		}
	}
}
