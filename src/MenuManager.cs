/*
 * Sets up the menu scene from MainManager's state: it hides shop items already bought and adds a
 * sold-out marker when both are, places the side menu at x 7, pops the title button after one
 * second, starts title music, and shows the high score padded to ten digits (1234 reads
 * 0000001234) and the player name. It opens the language chooser when Language is 0 and the name
 * keyboard when no name is saved. Once SideMenuPop is set, Update slides the side menu to the
 * origin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class MenuManager : MonoBehaviour
    {

        GameObject TitleButton;
        GameObject SideMenu;
        public bool SideMenuPop;

        void Start()
        {
            if(HAS.MainManager.Instance.SpeedUpButtonEnabled == 1)
            {
                // GameObject.Find only returns active objects, so each shop object must still be
                // active when this runs.
                GameObject.Find("SpeedUpBuyButton").SetActive(false);
                GameObject.Find("SpeedUpText").SetActive(false);
            }

            if(HAS.MainManager.Instance.QuickSlashButtonEnabled == 1)
            {
                GameObject.Find("QuickSlashBuyButton").SetActive(false);
                GameObject.Find("QuickSlashText").SetActive(false);
            }

            if(HAS.MainManager.Instance.QuickSlashButtonEnabled == 1
            && HAS.MainManager.Instance.SpeedUpButtonEnabled == 1)
            {
                GameObject ShopObject = GameObject.Find("ShopObject");
                // The marker is placed at ShopObject's position and parented to it, so it moves
                // with the shop panel.
                GameObject TWO
                = Instantiate(Resources.Load("Etc/SoldOutObject"), ShopObject.transform.position, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
                TWO.transform.SetParent(ShopObject.transform);
            }

            SideMenu = GameObject.Find("SideMenu");
            SideMenu.transform.position = new Vector3(7f, 0f ,0f);
            // The prefab is loaded now and instantiated by StartButtonPop one second later.
            TitleButton = Resources.Load("MenuButton/TitleButton") as GameObject;
            //メニュー画面起動時ゲームスタートボタンポップコルーチン開始
            StartCoroutine("StartButtonPop");
            //タイトルBGM開始
            GameObject.Find("BGMManager").GetComponent<BGMManager>().StartCoroutine("TitleBGMStart");
            //ハイスコアローカルに保存してあるデータを読み出す
            GameObject.Find("HighScoreInt").GetComponent<Text>().text = PlayerPrefs.GetInt("HighScore", 0).ToString().PadLeft(10, '0');
            //名前ロード
            NameReload();
            //言語設定
            if(HAS.MainManager.Language == 0)
            {
                GameObject.Find("LanguageObject").transform.position = new Vector3(0f ,0f ,0f);
            }

            //リリース用名前入力画面
            if(HAS.MainManager.Instance.UserName == "Null")
            {
                // UserName keeps the default string Null until a name is entered, so a first
                // launch shows the keyboard.
                GameObject.Find("NameKeyBord").transform.position = new Vector3(0f ,0f ,0f);
            }
        }
        //斬撃ボタンをポップさせるコルーチン
        //1秒待機したのち生成スクリプトを起動
        IEnumerator StartButtonPop()
        {
            //生成待機
            yield return new WaitForSeconds(1);
            //ボタン生成
            Instantiate(TitleButton);
        }

        public void NameReload()
        {
            // Called at start and again by NameInput after a name is saved, so the title label
            // follows UserName.
            Text text
            = GameObject.Find("PlayerNameText(Title)").GetComponent<Text>();
            text.text = "PLAYER.NAME\n" + HAS.MainManager.Instance.UserName;
        }

        void Update()
        {
            if(SideMenuPop)
            {
                // MoveTowards moves at most 20 units per second and stops exactly at the origin;
                // from x 7 the slide takes about 0.35 s.
                SideMenu.transform.position 
                = Vector2.MoveTowards(
                    SideMenu.transform.position, new Vector2(0f, 0f), 
                    20 * Time.deltaTime
                );
            }
        }
    }
}
