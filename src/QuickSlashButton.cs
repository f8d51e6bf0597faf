/*
 * Plays a sound and sets QuickSlash on the Ren of the first active Player-tagged object, which
 * must exist.
 */
using UnityEngine;

namespace HAS
{
    //スラッシュ中のクイックスラッシュボタン（購入済みのとき）
    public class QuickSlashButton : MonoBehaviour
    {
        public void QuickSlashPush()
        {
            SoundEffectManager.EnableSE1.Play();
            //残りの弾を一瞬で斬る
            GameObject.FindWithTag("Player").GetComponent<Ren>().QuickSlash = true;
        }
    }
}
