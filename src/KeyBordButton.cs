/*
 * On-screen keyboard key that feeds NameInput: each key appends its SetKey, and the backspace and
 * enter variants edit or submit the name. The shared ButtonPush5 flag blocks editing and
 * submitting once a name has been submitted, until ButtonReset clears it.
 */
using UnityEngine;

namespace HAS
{
    public class KeyBordButton : MonoBehaviour
    {
        //このキーで入力する文字
        public string SetKey;

        NameInput nameinput;
        int PushCount;

        void Start()
        {
            nameinput 
            = GameObject.Find("NameInputText").GetComponent<NameInput>();
        }

        //キー追加
        public void KeyInput()
        {
            if(!HAS.MainManager.ButtonPush5)
            {
                nameinput.KeyAdd(SetKey);
            }
        }

        //バックスペース機能
        public void KeyBackSpace()
        {
            if(!HAS.MainManager.ButtonPush5)
            {
                nameinput.BackSpace();
            }
        }

        //名前登録機能
        public void KeyEnter()
        {
            // One particular name is accepted only after 50 refused presses, each playing the
            // refusal sound, so the 51st press submits it; PushCount belongs to this component and
            // is never reset here.
            if(nameinput.InputName == "ILILI.ILI" && !HAS.MainManager.ButtonPush5)
            {
                if(PushCount >= 50)
                {
                    HAS.MainManager.ButtonPush5 = true;
                    nameinput.NameEntry();
                }
                else
                {
                    PushCount++;
                    SoundEffectManager.ButtonNo.Play();
                }
            }
            else if(nameinput.InputName.Length==0)
            {
                // An empty name is refused with a sound even after a submission, because this
                // branch does not check ButtonPush5.
                SoundEffectManager.ButtonNo.Play();
            }
            else if(nameinput.InputName.Length>=1 && !HAS.MainManager.ButtonPush5)
            {
                HAS.MainManager.ButtonPush5 = true;
                nameinput.NameEntry();
            }
        }
    }
}
