/*
 * Title-screen tap handler that acts once per component: it plays a sound, sets ElaseStart on both
 * title texts so TitleTextEffect fades and destroys them, and sets SideMenuPop so MenuManager
 * slides in the side menu.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class OneTapButton : MonoBehaviour
    {
        bool Push;

        void Start()
        {
            
        }

        public void TitleButton()
        {
            if(!Push)
            {
                Push = true;
                SoundEffectManager.DisableSE1.Play();
                //携帯表示とテキストタップ表示演出を消去
                GameObject.Find("TitleText")
                .GetComponent<TitleTextEffect>().ElaseStart=true;

                GameObject.Find("TitleButtonText")
                .GetComponent<TitleTextEffect>().ElaseStart=true;

                //メニュー画面表示
                GameObject.Find("MenuManager")
                .GetComponent<MenuManager>().SideMenuPop=true;
            }
        }
    }
}
