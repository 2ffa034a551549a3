/*
 * Sets each assigned UI label to Chinese or English text every frame, chosen by the static flag
 * UiControll.GameChineseOrEnglish, so flipping that flag relabels the interface on the next
 * Update. It also writes two static caption strings that other scripts join with their own values;
 * level, for example, prefixes the current level number with LevelTextValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class language : MonoBehaviour {
	   public Text clockTime;
	   public Text RepeatText;
	   public Text GameStartButton;
	   public Text clicktobuy;
	   public Text clicktobuyfromlose; 
	   public Text clicktobuyforshop; 
       public Text buycoin;
	   public Text easytext;
	   public Text hardtext;
        public Text englishtext;
        public Text chinesetext;
        public Text backtolevel1;
		public Text GetFreeCoinText;
		public Text RangkingText;

	   /// <summary>
	   /// Static so scripts with no reference to this component can read them; both stay null until
	   /// this component's first Update runs.
	   /// </summary>
	   public static string MissionTextValue;
	   public static string LevelTextValue;
	   
	   
	   // Use this for initialization
	void Start () {
		
	}
	   
	   // Update is called once per frame
	void Update() {

            // Checked every frame, not once, so a language switch applies without a restart; every
            // Text field must be assigned in the Inspector, or its assignment throws.
            if (UiControll.GameChineseOrEnglish == true) {

                clockTime.text = "倒计时";
                RepeatText.text = "重新收听";
			    MissionTextValue = "关卡任务";
                LevelTextValue="关卡";
			    clicktobuy.text="欣赏视频，补满红心，继续";
			    clicktobuyfromlose.text="欣赏视频，补满红心，继续";
				clicktobuyforshop.text="点击购买";
                buycoin.text = "金币充值";
                easytext.text = "简单";
                hardtext.text = "困难";
                englishtext.text = "英文";
                chinesetext.text = "中文";
                backtolevel1.text = "回到第一关，赚取金币";
                GameStartButton.text="开始游戏    ";
				GetFreeCoinText.text="免费金币";
				RangkingText.text="全球排行榜";
              
                
            }
            else
            {
                clockTime.text = "Count Down";
                RepeatText.text = "Repeat listening";
                MissionTextValue = "Mission";
                LevelTextValue = "Level";
                clicktobuy.text = "Watch Video ,Get Free Life";
                clicktobuyfromlose.text = "Watch Video ,Get Free Life";
				clicktobuyforshop.text=string.Empty;
                buycoin.text = "Buy Coin";
                easytext.text = "Easy";
                hardtext.text = "Hard";
                englishtext.text = "English";
                chinesetext.text = "Chinese";
                backtolevel1.text = "Back to level 1 For Get more Coin";
                GameStartButton.text="start     ";
				GetFreeCoinText.text="Free Coin";
				RangkingText.text="Ranking";
                
                
            }

   }
}
