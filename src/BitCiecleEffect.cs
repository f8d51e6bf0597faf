/*
 * Tints a pooled sprite from Bullet1's palette. Once Elase is set, it lowers the sprite's alpha by
 * 4 a second, which takes a quarter second from full, and then releases it to the pool.
 */
using UnityEngine;

namespace HAS
{
    //弾を撃つビット
    public class BitCiecleEffect : MonoBehaviour
    {
        //trueでフェードアウトしてプールへ戻る
        public bool Elase;
        SpriteRenderer ren;

        void Awake()
        {
            ren = GetComponent<SpriteRenderer>();
        }

        void OnEnable()
        {
            // Cleared on each reuse. The alpha left at 0 by the last fade comes back only when
            // SetParam sets a palette colour.
            Elase = false;
        }

        public void SetParam(int color)
        {
            ren.color = Bullet1.Palette(color);
        }

        void Update()
        {
            if (Elase)
            {
                ren.color += new Color(0, 0, 0, -4f * Time.deltaTime);
                if (ren.color.a <= 0)
                {
                    ObjectPool.instance.ReleaseGameObject(gameObject);
                }
            }
        }
    }
}
