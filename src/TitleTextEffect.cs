/*
 * Fades a title Text in and, on request, out: it starts transparent, waits two seconds, then
 * raises alpha by 0.3 per second, reaching full opacity in about 3.3 s. Once ElaseStart is set,
 * alpha falls by 1 per second and the root object is destroyed at zero, so a fully shown text
 * disappears in about one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    //タイトルテキスト用演出スクリプト
    public class TitleTextEffect : MonoBehaviour
    {
    	Text text;
    	bool EffectStart;
        public bool ElaseStart;

        private void Start()
        {
        	//テキスト取得
          	text=GetComponent<Text>();
          	//完全透過に設定
          	text.color = new Color(1,1,1,0);
          	//演出開始コルーチンに時間をセットする
          	StartCoroutine("EffectTime");
        }

        //演出開始待ちコルーチン
        IEnumerator EffectTime()
        {
          	//演出待ち
            yield return new WaitForSeconds(2);
          	EffectStart=true;
        }

        private void Update()
        {
          	if(this.text.color.a < 1 && EffectStart && !ElaseStart)
          	{
            	text.color += (new Color(0,0,0,0.3f)*Time.deltaTime);
          	}
            //消すモードになったら消す
            //タイトルテキスト
            //メニューテキスト
            //PrivacyBord
            if(ElaseStart)
          	{
            	text.color += (new Color(0,0,0,-1)*Time.deltaTime);
          	}
          	//完全透過になったらObjectを削除
            if(ElaseStart)
            {
              // Destroying transform.root removes the whole hierarchy this text sits in, not only
              // the text.
              if(this.text.color.a <= 0)
              {
              	GameObject rootobj = transform.root.gameObject;
                Destroy(rootobj);
              }
            }
        }
    }
}
