/*
 * Plays a sound and sets Time.timeScale to 3, tripling the pace of scaled deltaTime, fixed steps
 * and WaitForSeconds.
 */
using UnityEngine;

namespace HAS
{
    //スラッシュ中のスピードアップボタン（購入済みのとき）
    public class SpeedUpButton : MonoBehaviour
    {
        public void SpeedUpPush()
        {
            SoundEffectManager.EnableSE1.Play();
            //SlashEndで1に戻る
            Time.timeScale = 3f;
        }
    }
}
