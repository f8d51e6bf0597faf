/*
 * A pooled laser warning line flickers between white and a chosen colour, then after a delay fires
 * a rapid stream of pooled bullets from its own position and rotation before returning itself to
 * the pool. OnEnable resets the warning state each time the object is taken from the pool, and
 * LaserShotVoid must then be called to store the colour and start the LaserShot coroutine. Update
 * drives the flicker until firing starts, then fades the sprite each frame. Firing stops early
 * when the player's Ren component reports BulletHit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HAS
{
    public class LaserPoint : MonoBehaviour
    {
        SpriteRenderer ren;

        float EffectTime;

        GameObject Bullet;

        bool RenHit;

        GameObject Player;
        Ren RenScript;

        bool Shooting;
        bool ShootingEnd;
        int SetColor;

        private void Awake()
        {
            Player = GameObject.FindWithTag("Player");
            RenScript = Player.GetComponent<Ren>();
            ren = GetComponent<SpriteRenderer>();
            Bullet = Resources.Load("Bullet/Bullet1") as GameObject;

        }
        void OnEnable()
        {
            ShootingEnd = false;
            Shooting = false;
            EffectTime = 0;
            // Restores the thin warning shape, since a reused object still has the wider firing
            // scale of 3 from its last shot.
            transform.localScale = new Vector3(1, 50, 1);

        }

        public void LaserShotVoid(float shottime,float shotcount,int color)
        {
            SetColor = color;
            StartCoroutine(LaserShot(shottime, shotcount, color));
        }

        public IEnumerator LaserShot(float ShotTime, float ShotCount, int color)
        {

            yield return new WaitForSeconds(ShotTime);
            Shooting = true;
            ShootingEnd = true;
            transform.localScale = new Vector3(3, 50, 1);
            ren.color=new Color(1,1,1,0.4f);
            // The sound uses the same shared bullet cap that gates each bullet below.
            if (MainManager.BulletCount < MainManager.BulletMax)
            {
                SoundEffectManager.LaserShotSE.Play();
            }

            // When the cap is reached, an iteration spawns nothing and does not wait, so the
            // remaining iterations can all pass in one frame.
            for (int i = 0;i < ShotCount;i++)
            {
                if (!RenScript.BulletHit)
                {
                    if (MainManager.BulletCount < MainManager.BulletMax)
                    {
                        GameObject bullet = ObjectPool.instance.GetGameObject(Bullet, transform.position, transform.rotation);
                        bullet.GetComponent<Bullet1>().ParamSet(13, 6, color);

                        yield return new WaitForSeconds(0.01f);
                    }
                }
                else
                {
                    yield return new WaitForSeconds(0.2f);
                    ObjectPool.instance.ReleaseGameObject(gameObject);
                    yield break;
                }
            }
            yield return new WaitForSeconds(0.2f);
            ObjectPool.instance.ReleaseGameObject(gameObject);


        }
        void ColorFix()
        {
            // Values 0 to 6 each pick a colour at alpha 0.7, and any other value leaves the colour
            // unchanged.
            if (SetColor == 0)
            {
                ren.color = new Color(1, 0, 0, 0.7f);
            }

            if (SetColor == 1)
            {
                ren.color = new Color(1, 0.5f, 0, 0.7f);
            }

            if (SetColor == 2)
            {
                ren.color = new Color(1, 1, 0, 0.7f);
            }

            if (SetColor == 3)
            {
                ren.color = new Color(0, 1, 0, 0.7f);
            }

            if (SetColor == 4)
            {
                ren.color = new Color(0, 1, 1, 0.7f);
            }

            if (SetColor == 5)
            {
                ren.color = new Color(0.5f, 0.5f, 1, 0.7f);
            }

            if (SetColor == 6)
            {
                ren.color = new Color(1, 0, 1, 0.7f);
            }
        }
        // Update is called once per frame
        void Update()
        {
            if (!Shooting)
            {
                EffectTime += Time.deltaTime;
                // From 0.05 s the colour is reapplied every frame, and at 0.1 s it resets to
                // white, so each 0.1 s cycle is half white and half colour.
                if (EffectTime >= 0.05f)
                {
                    ColorFix();
                }
      
                if (EffectTime >= 0.1f)
                {
                    EffectTime = 0;
                    ren.color = new Color(1, 1, 1, 0.5f);
                }
            }


            if (ShootingEnd)
            {
                // From the firing alpha of 0.4, a loss of 0.02 per frame reaches zero after 20
                // frames.
                ren.color += new Color(0, 0, 0, -0.02f);
            }

        }
    }
}
