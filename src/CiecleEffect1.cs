/*
 * Recolours its sprite every frame from Bullet1's palette, so a SetColor change shows on the next
 * Update; SetColor must stay 0 to 6.
 */
using UnityEngine;

namespace HAS
{
    //エミッターの円エフェクト：攻撃ごとの色に染める
    public class CiecleEffect1 : MonoBehaviour
    {
        public int SetColor;
        SpriteRenderer ren;

        void Start()
        {
            ren = GetComponent<SpriteRenderer>();
        }

        void Update()
        {
            ren.color = Bullet1.Palette(SetColor);
        }
    }
}
