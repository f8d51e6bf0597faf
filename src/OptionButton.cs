/*
 * Option button that opens the settings window and also counts presses: 50 presses within 30
 * seconds of the window's first press toggle RankingDisabled, store it and rewrite VersionText.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class OptionButton : MonoBehaviour
    {
        GameObject SettingWindow;
        int pushcount;
        float TimeElapsed;
        bool FirstPush;

        
        void Start()
        {
          	SettingWindow = GameObject.Find("OptionMenuObject");
        }

        void Update()
        {
            if(FirstPush)
            {
            	TimeElapsed += Time.deltaTime;
            }
        }

        public void ButtonPush()
        {
          	// A new window starts on the first press or once more than 30 s have passed, clearing
          	// the count; a press at 31 s becomes press 1 of a new window.
          	if(!FirstPush || TimeElapsed > 30)
            {
            	FirstPush=true;
            	TimeElapsed=0;
            	pushcount=0;
            }
          	pushcount=pushcount+1;
            // The count is cleared after each toggle while TimeElapsed is not, so another 50
            // presses inside the same window toggle back.
            if(pushcount >= 50 && TimeElapsed <=30)
            {
                if(HAS.MainManager.RankingDisabled == 0)
                {
                    HAS.MainManager.RankingDisabled = 1;
                    PlayerPrefs.SetInt("RankingDisabled", 1);
                    Debug.Log("RankingDisabled" + PlayerPrefs.GetInt("RankingDisabled", 0));
                    GameObject.Find("VersionText").GetComponent<Text>().text = "NoRankingMode";
                	pushcount=0;
                }
                else
                {
                    HAS.MainManager.RankingDisabled = 0;
                    PlayerPrefs.SetInt("RankingDisabled", 0);
                    Debug.Log("RankingDisabled" + PlayerPrefs.GetInt("RankingDisabled", 0));
                    GameObject.Find("VersionText").GetComponent<Text>().text = "RankingEnabled";
                	pushcount=0;
                }
            }
            // The settings window opens on every press, counted ones included, unless the
            // game-start guard ButtonPush1 is set.
            if(!HAS.MainManager.ButtonPush1)
            {
            	SoundEffectManager.DisableSE1.Play();
            	SettingWindow.transform.position = new Vector3(0f, 0f ,0f);
        	}
        }
    }
}
