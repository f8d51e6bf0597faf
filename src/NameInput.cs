/*
 * Holds the name being typed on the on-screen keyboard and mirrors it into this object's Text.
 * KeyBordButton calls KeyAdd, BackSpace and NameEntry; NameEntry stores the name, updates
 * MainManager and the menu label, then a coroutine flashes the text, moves the keyboard away and
 * opens the tutorial window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class NameInput : MonoBehaviour
    {
        public string InputName;
        Text NameText;

        void Start()
        {
            NameText 
            = GetComponent<Text>();
        }

        //名前テキストにキーボードから送られてきたStringを
        //連結させる。ただし名前文字数が9文字に達した場合入力できない様にする。
        public void KeyAdd(string Key)
        {
            // The length is checked before the key is added, so input stops once the name has 9
            // characters.
            if(InputName.Length < 9)
            {
                InputName = InputName + Key;
                NameText.text = InputName;
            }
        }

        //一つ前の文字を削除する
        public void BackSpace()
        {
            if(InputName.Length >= 1)
            {
                // Remove drops only the last character; an empty name is left as it is.
                InputName = InputName.Remove(InputName.Length -1);
                NameText.text = InputName;
            }
        }
        
        //名前入力終了
          //名前を保存しMainManagerのUserNameを置き換える
          //タイトルの名前表示を更新する
          //入力ウィンドウを消去する
        public void NameEntry()
        {
            MenuManager menumanager = GameObject.Find("MenuManager").GetComponent<MenuManager>();

            PlayerPrefs.SetString("UserName", InputName);
            // MenuManager reads UserName right after this, so it must be set before NameReload.
            HAS.MainManager.Instance.UserName = InputName;

            menumanager.NameReload();

            StartCoroutine("ElaseWindow");
        }

        IEnumerator ElaseWindow()
        {
            GameObject NameKeyBord = GameObject.Find("NameKeyBord");

            Object.Instantiate(Resources.Load("Effect/WhiteFlash4"));
            SoundEffectManager.KatanaSE4.Play();

            // Thirty cycles of two 0.03 s waits flash the text red and white for at least 1.8 s,
            // then one more second passes.
            for(int i=0; i<30; i++)
            {
                NameText.color 
                = new Color(1,0,0,1);
                yield return new WaitForSeconds(0.03f);
                NameText.color 
                = new Color(1,1,1,1);
                yield return new WaitForSeconds(0.03f);
            }

            yield return new WaitForSeconds(1f);

            NameKeyBord.transform.position = new Vector3(50,50,0);
            GameObject TWO
            = Instantiate(Resources.Load("Etc/TutorialWindowObject") as GameObject);
            // The clone is renamed to the plain prefab name without Unity's (Clone) suffix.
            TWO.name = "TutorialWindowObject";
        }
    }
}
