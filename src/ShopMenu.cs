/*
 * Fills the two shop description texts in the chosen language. Start looks up SpeedUpText and
 * QuickSlashText, keeping null for either one not found, and TextSet writes Japanese at font size
 * 22 for Language 1 or English at size 20 for Language 2.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class ShopMenu : MonoBehaviour
    {
        /// <summary>
        /// インアプリ購入内容の表記
        /// </summary>

        Text SpeedUpText;
        Text QuickSlashText;


        /// <summary>
        /// GameObject.Find returns only active objects, so a text already hidden for a bought item
        /// stays null here.
        /// </summary>
        void Start()
        {
            GameObject gameObject1 = GameObject.Find("SpeedUpText");
            if(gameObject1 != null)
            {
                SpeedUpText = gameObject1.GetComponent<Text>();
            }
            
            GameObject gameObject2 = GameObject.Find("QuickSlashText");
            if(gameObject2 != null)
            {
                QuickSlashText = gameObject2.GetComponent<Text>();
            }

            TextSet();
        }

        /// <summary>
        /// Any other Language value, including 0 before a choice is made, leaves both texts as
        /// authored; each null check skips a text not found.
        /// </summary>
        public void TextSet()
        {
            //日本語
            if(HAS.MainManager.Language == 1)
            {
              if(SpeedUpText != null)
              {
                SpeedUpText.fontSize = 22;
                SpeedUpText.text = "\nスピードアップ有効化(240円)\nスラッシュ時の処理速度が速くなります\n※スコア計算には影響がありません。";
              }
              
              if(QuickSlashText != null)
              {
                QuickSlashText.fontSize = 22;
                QuickSlashText.text = "\nクイックスラッシュ有効化(360円)\n弾を一瞬で斬るボタンが追加されます\n※スコア計算には影響がありません。";
              }
            }
            //English
            if(HAS.MainManager.Language == 2)
            {
              if(SpeedUpText != null)
              {
                SpeedUpText.fontSize = 20;
                SpeedUpText.text = "Activate SpeedUp.\nSlash phase the faster.\n*Score is not affected.";
              }
              
              if(QuickSlashText != null)
              {
                QuickSlashText.fontSize = 20;
                QuickSlashText.text = "Activate QuickSlash.\nAdd a button to cut\n a bullet in a moment.\n*Score is not affected.";
              }
            }
        }
    }
}
