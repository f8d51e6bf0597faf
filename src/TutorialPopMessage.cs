/*
 * Destroys its object, children included, on the first Update after Elase becomes true.
 */
using UnityEngine;

namespace HAS
{
    //チュートリアルのメッセージ
    public class TutorialPopMessage : MonoBehaviour
    {
        //trueでメッセージを消す
        public bool Elase;

        void Update()
        {
            if (Elase)
            {
                Destroy(gameObject);
            }
        }
    }
}
