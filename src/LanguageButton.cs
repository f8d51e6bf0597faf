/*
 * Saves the chosen language to MainManager and PlayerPrefs, refreshes the shop texts through
 * ShopMenu.TextSet, plays a sound and moves the language window to (50, 50).
 */
using UnityEngine;

namespace HAS
{
    public class LanguageButton : MonoBehaviour
    {
        //このボタンで選ぶ言語（1:日本語 2:English）
        public int SetLanguage;

        public void LanguageSelect()
        {
            HAS.MainManager.Language = SetLanguage;
            PlayerPrefs.SetInt("Language", SetLanguage);
            GameObject.Find("ShopObject").GetComponent<ShopMenu>().TextSet();
            SoundEffectManager.EnableSE1.Play();
            //言語選択ウィンドウを閉じる
            GameObject.Find("LanguageObject").transform.position = new Vector3(50f, 50f, 0f);
        }
    }
}
