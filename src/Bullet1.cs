/*
 * Moves a pooled bullet along its own up direction each frame and tests it against the player's
 * box hit area and a graze radius. It returns the bullet to the object pool once it leaves the
 * field. OnEnable and OnDisable count MainManager.BulletCount up and down as the pool toggles
 * bullets. DelaySet and DelayAim start coroutines that later change speed and heading, and RenHit
 * freezes the bullet and cancels them.
 */
using System.Collections;
using UnityEngine;

namespace HAS
{
    public class Bullet1 : MonoBehaviour
    {
        //色番号0〜6の色（LaserPoint.ColorFix と同じ並び）
        static readonly Color[] Colors =
        {
            new Color(1, 0, 0, 1),
            new Color(1, 0.5f, 0, 1),
            new Color(1, 1, 0, 1),
            new Color(0, 1, 0, 1),
            new Color(0, 1, 1, 1),
            new Color(0.5f, 0.5f, 1, 1),
            new Color(1, 0, 1, 1)
        };

        SpriteRenderer ren;
        Transform Player;
        Ren RenScript;
        BoxCollider2D HitBox;
        float Speed;
        bool Grazed;
        bool Stopped;

        public static Color Palette(int color)
        {
            // color must be 0 to 6; any other value throws IndexOutOfRangeException.
            return Colors[color];
        }

        void Awake()
        {
            ren = GetComponent<SpriteRenderer>();
            // The Player-tagged object and RenHitBox must be active when a bullet first wakes, or
            // these lookups fail with a null reference.
            GameObject player = GameObject.FindWithTag("Player");
            Player = player.transform;
            RenScript = player.GetComponent<Ren>();
            HitBox = GameObject.Find("RenHitBox").GetComponent<BoxCollider2D>();
        }

        //場に出ている弾の数を数える
        void OnEnable()
        {
            MainManager.BulletCount++;
            Grazed = false;
            Stopped = false;
        }

        void OnDisable()
        {
            MainManager.BulletCount--;
        }

        //速度と色を設定する（sprite は弾の画像で、アセット側）
        public void ParamSet(float speed, int sprite, int color)
        {
            Speed = speed;
            ren.color = Palette(color);
        }

        //delay秒後に速度を変え、rotate度曲がる
        public void DelaySet(float delay, float speed, float rotate)
        {
            StartCoroutine(DelayChange(delay, speed, rotate));
        }

        IEnumerator DelayChange(float delay, float speed, float rotate)
        {
            yield return new WaitForSeconds(delay);
            Speed = speed;
            transform.Rotate(0, 0, rotate);
        }

        //delay秒後にプレイヤーへ向き直り、速度を変える
        public void DelayAim(float delay, float speed)
        {
            StartCoroutine(DelayAimChange(delay, speed));
        }

        IEnumerator DelayAimChange(float delay, float speed)
        {
            yield return new WaitForSeconds(delay);
            Speed = speed;
            // FromToRotation turns the up axis onto the direction to the player, so later Updates
            // move straight at where the player stood when the delay ended.
            transform.rotation = Quaternion.FromToRotation(Vector3.up, (Player.position - transform.position).normalized);
        }

        void Update()
        {
            if (Stopped)
            {
                return;
            }

            // Speed is in units per second: at a speed of 3 and 60 fps the bullet moves 0.05 a
            // frame.
            transform.position += transform.up * (Speed * Time.deltaTime);
            Vector3 pos = transform.position;

            //場外に出たらプールへ戻す
            if (pos.x > 3.5f || pos.x < -3.5f || pos.y > 6f || pos.y < -3.5f)
            {
                // The field spans x from -3.5 to 3.5 and y from -3.5 to 6; a bullet reaching y
                // 6.01 is released before any hit test.
                AreaOver();
                return;
            }

            //被弾：ヒットボックスの中（ボム後の無敵中は判定なし）
            Vector3 HitBoxPos = HitBox.transform.position;
            // This is an axis-aligned test on half the box size: with size 0.1, a bullet hits when
            // it is within 0.05 on both axes. The hit is checked before the graze, so the frame it
            // hits gives no graze.
            if (HitBox.enabled
                && Mathf.Abs(pos.x - HitBoxPos.x) <= HitBox.size.x / 2
                && Mathf.Abs(pos.y - HitBoxPos.y) <= HitBox.size.y / 2)
            {
                RenScript.BulletHitEnd();
                return;
            }

            //かすり：近くを通った最初の一回
            if (!Grazed && Vector3.Distance(pos, HitBoxPos) <= 0.3f)
            {
                // Grazed is reset only in OnEnable, so each activation grazes at most once.
                Grazed = true;
                RenScript.Graze();
            }
        }

        //被弾時：スラッシュ用にその場で止める
        void RenHit()
        {
            // Cancels pending delay changes; Stopped holds until the next OnEnable.
            StopAllCoroutines();
            Stopped = true;
        }

        void AreaOver()
        {
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }

        //1000斬り演出：残りの弾を白く光らせる
        public void Thousand()
        {
            ren.color = new Color(1, 1, 1, 1);
        }
    }
}
