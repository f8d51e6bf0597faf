/*
 * Shows the score as text and starts PopEnd by name, which returns the object to the pool half a
 * second of scaled time later. Starting it by name lets StopCoroutine("PopEnd") cancel it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    //斬った弾の位置に獲得スコアを出す
    public class ScorePop : MonoBehaviour
    {
        Text text;

        void Awake()
        {
            text = GetComponent<Text>();
        }

        public void ScoreTos(int score)
        {
            text.text = score.ToString();
            StartCoroutine("PopEnd");
        }

        //少ししたらプールへ戻る
        IEnumerator PopEnd()
        {
            yield return new WaitForSeconds(0.5f);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
}
