/*
 * Destroys its object, children included, on the first Update after Elase is set.
 */
using UnityEngine;

namespace HAS
{
    //スラッシュ中のスコア表示
    public class ScorePreview : MonoBehaviour
    {
        //trueで表示を消す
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
