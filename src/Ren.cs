/*
 * Drives the player through two stages: a dodge stage where keys move it, standing still eases
 * Time.timeScale down to zero, moving eases it back to one, and bombs are spent and recharged;
 * then, after GameEnd, a scripted slash sequence that cuts down every remaining Bullet one at a
 * time and scores each cut. BulletHit switches between them: the input handlers and time-scale
 * logic check it, and GameEnd sets it. GameEnd must run before SlashBullet, since it creates the
 * score canvas that NowScore is looked up from. Every coroutine delay is a WaitForSeconds, so
 * delays slow or stall as the time scale drops.
 */
using HAS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class Ren : MonoBehaviour
    {
        GameObject SEM;
        SpriteRenderer ren;
        Rigidbody2D RB2D;
        BoxCollider2D HBBC2D;
        Animator anim;
        /// <summary>
        /// True while a move key or "5" is held; it decides whether time runs or freezes.
        /// </summary>
        public bool Moving;
        public bool GameStart;
        /// <summary>
        /// Set once by GameEnd; from then on input is ignored and the slash sequence runs.
        /// </summary>
        public bool BulletHit;
        GameObject SlashEffect;
        GameObject SlashEffect2;
        GameObject EFP;
        GameObject SlashParticle;
        GameObject ScorePop;
        public int NowScoreInt;
        public int HighScoreInt;
        GameObject Bomb;
        ParticleSystem GrazeEffect;
        Text NowScore;
        Text HighScore;
        /// <summary>
        /// Charge ticks toward the next bomb; 100 ticks add one bomb.
        /// </summary>
        int BombChargeCount;
        SpriteRenderer BI1ren;
        SpriteRenderer BI2ren;
        SpriteRenderer BI3ren;
        Slider BGslider;
        /// <summary>
        /// Bombs held, kept between 0 and 3 by the charge checks and KeyZ.
        /// </summary>
        int BombStock = 3;
        int BombRecastInt;
        Slider BRslider;
        RectTransform BRrect;
        Image BRBimage;
        Image BRFimage;
        public int HitCount;
        public float RecastTime;
        SpriteRenderer HBren;
        float HBEffectTime;
        bool BombRecast;
        /// <summary>
        /// Gives the 1.1 score multiplier in SlashBullet; BulletHitEnd clears it before ending the
        /// game.
        /// </summary>
        public bool ActiveSlash = true;
        /// <summary>
        /// When true, slashes skip effects and the recast delay and run back to back.
        /// </summary>
        public bool QuickSlash;
        GameObject SlashCounter;
        RectTransform SlashCounterRect;
        Text SlashCounterText;
        Outline SlashCounterOutline;
        GameObject SpeedUpButton;
        GameObject QuickSlashButton;
        bool TimeCountStart;
        float TimeElapsed;
        Text TimeCount;
        GameObject Monitor;
        Text ScoreMonitor;

        List<GameObject> BackGroundObject  = new List<GameObject>();
        /// <summary>
        /// HitCount at which the next background object is cut; grows by 200 each time one is.
        /// </summary>
        int NextObjectSlashCount = 200;

        void Start()
        {
            HighScoreInt = PlayerPrefs.GetInt("HighScore", 0);

            Monitor = GameObject.Find("ScoreMonitor");
            // The score monitor is optional; ScoreMonitor stays null and is only written when
            // Monitor was found.
            if (Monitor != null)
            {
                ScoreMonitor = GameObject.Find("ScoreMonitor").GetComponent<Text>();
            }
            SEM = GameObject.Find("SoundEffectManager");
            ren = GetComponent<SpriteRenderer>();
            BI1ren = GameObject.Find("BombIcon1").GetComponent<SpriteRenderer>();
            BI2ren = GameObject.Find("BombIcon2").GetComponent<SpriteRenderer>();
            BI3ren = GameObject.Find("BombIcon3").GetComponent<SpriteRenderer>();
            BGslider = GameObject.Find("BombGage").GetComponent<Slider>();
            BRslider = GameObject.Find("BombRecastGage").GetComponent<Slider>();
            BRrect = GameObject.Find("BombRecastGage").GetComponent<RectTransform>();
            BRBimage = GameObject.Find("BRBackground").GetComponent<Image>();
            BRFimage = GameObject.Find("BRFill").GetComponent<Image>();
            HBBC2D = GameObject.Find("RenHitBox").GetComponent<BoxCollider2D>();
            RB2D = GetComponent<Rigidbody2D>();
            anim = GetComponent<Animator>();
            SlashEffect = Resources.Load("Effect/SlashEffect") as GameObject;
            SlashEffect2 = Resources.Load("Effect/SlashEffect2") as GameObject;
            SlashParticle = GameObject.Find("SlashParticle");
            EFP = GameObject.Find("EffectPoint");
            HBren = GameObject.Find("RenHitBox").GetComponent<SpriteRenderer>();
            ScorePop = Resources.Load("Etc/ScorePop") as GameObject;
            Bomb = Resources.Load("Bullet/CircleBomb") as GameObject;
            GrazeEffect = GameObject.Find("GrazeParticle").GetComponent<ParticleSystem>();
            SlashCounter = GameObject.Find("SlashCounter");
            SlashCounterRect = SlashCounter.GetComponent<RectTransform>();
            SlashCounterText = SlashCounter.GetComponent<Text>();
            SlashCounterOutline = SlashCounter.GetComponent<Outline>();
            SpeedUpButton = Resources.Load("Etc/SpeedUpButtonCanvas") as GameObject;
            QuickSlashButton = Resources.Load("Etc/QuickSlashButtonCanvas") as GameObject;
            TimeCount = GameObject.Find("TimeCountIntText").GetComponent<Text>();

            // Collected once; SlashBullet removes each object it cuts, so none is cut twice.
            foreach (GameObject BG in GameObject.FindGameObjectsWithTag("BackGroundObject"))
            {
                BackGroundObject.Add(BG);
            }
        }

        public void BattleStart()
        {
            TimeCountStart = true;
            // GameStart turns on 4 seconds of scaled time later, so time-scale easing and bomb
            // charging wait until then.
            StartCoroutine("GameStartTime");
            StartCoroutine("BombCharge");
        }

        IEnumerator GameStartTime()
        {
            yield return new WaitForSeconds(4f);
            GameStart = true;
        }

        void FixedUpdate()
        {
            // The same key handling runs in FixedUpdate and in Update, so a held key is applied
            // once per physics step and once per frame.
            if (Input.GetKey("5"))
            {
                Key5();
            }
            if (Input.GetKeyUp("5"))
            {
                KeyUP5();
            }
            if (Input.GetKey("left"))
            {
                KeyL();
            }
            if (Input.GetKeyUp("left"))
            {
                KeyUpL();
            }
            if (Input.GetKey("right"))
            {
                KeyR();
            }
            if (Input.GetKeyUp("right"))
            {
                KeyUpR();
            }


            // Standing still: each call takes 0.05 off the time scale, and once it is 0.2 or less
            // it snaps to 0; from 1.0 it takes sixteen calls to stop.
            if (GameStart && !Moving && !BulletHit)
            {
                if (Time.timeScale <= 0.2f)
                {
                    Time.timeScale = 0f;
                }

                if (Time.timeScale > 0f)
                {
                    Time.timeScale -= 0.05f;
                }

            }
            // Moving: each call adds 0.05, and at 0.8 or more it snaps to 1, so from 0 it takes
            // seventeen calls to reach full speed.
            if (GameStart && Moving && !BulletHit)
            {

                if (Time.timeScale >= 0.8f)
                {
                    Time.timeScale = 1f;
                }

                if (Time.timeScale < 1f)
                {
                    Time.timeScale += 0.05f;
                }

                HBren.color = new Color(1f, 1f, 1f, 0);
            }

        }

        void Update()
        {



            // Timer stops when the slash sequence begins.
            if (TimeCountStart && !BulletHit)
            {
                TimeElapsed += Time.deltaTime;
                // Whole minutes, padded to two digits; with TimeElapsed 75.5, Seconds is 1 and the
                // remainder is 15.5, so the text reads "01:15.50".
                int Seconds = (int)Mathf.Floor(TimeElapsed / 60);
                string Seconds0 = Seconds.ToString().PadLeft(2, '0');
                float MiriSecondsF = (float)(TimeElapsed % 60);
                string MiriSeconds0 = MiriSecondsF.ToString("F2").PadLeft(5, '0');

                string TimeCountStrings = Seconds0 + ":" + MiriSeconds0;
                TimeCount.text = TimeCountStrings;
            }

            if (Input.GetKeyDown("z"))
            {
                KeyZ();
            }
            if (Input.GetKey("5"))
            {
                Key5();
            }
            if (Input.GetKeyUp("5"))
            {
                KeyUP5();
            }
            if (Input.GetKey("left"))
            {
                KeyL();
            }
            if (Input.GetKeyUp("left"))
            {
                KeyUpL();
            }
            if (Input.GetKey("right"))
            {
                KeyR();
            }
            if (Input.GetKeyUp("right"))
            {
                KeyUpR();
            }


            if (GameStart && !Moving && !BulletHit)
            {
                if (Time.timeScale <= 0.2f)
                {
                    Time.timeScale = 0f;
                }

                if (Time.timeScale > 0f)
                {
                    Time.timeScale -= 0.05f;
                }

                // Unscaled time keeps the hit-box blink running while the time scale is 0: alpha
                // drops to 0.7 after 0.05 s and returns to 1 at 0.1 s, when the timer resets.
                HBEffectTime += Time.unscaledDeltaTime;
                if (HBEffectTime >= 0.05f)
                {
                    HBren.color = new Color(1f, 1f, 1f, 0.7f);
                }
                if (HBEffectTime >= 0.1f)
                {
                    HBEffectTime = 0f;
                    HBren.color = new Color(1f, 1f, 1f, 1f);
                }
            }
            if (GameStart && Moving && !BulletHit)
            {

                if (Time.timeScale >= 0.8f)
                {
                    Time.timeScale = 1f;
                }

                if (Time.timeScale < 1f)
                {
                    Time.timeScale += 0.05f;
                }
                HBren.color = new Color(1f, 1f, 1f, 0);
            }

        }

        public void KeyZ()
        {
            // A bomb needs a stock of at least 1, no recast in progress, and the dodge stage still
            // running.
            if (!BombRecast && BombStock >= 1 && !BulletHit)
            {
                BombStock -= 1;
                BombStockCheck();
                BombRecast = true;
                ObjectPool.instance.GetGameObject(Bomb, transform.position, transform.rotation);
                SoundEffectManager.BombSE.Play();
                // The hit box is off for 0.3 s and the recast gauge fills over about 3 s, both in
                // scaled time.
                StartCoroutine("Invinsivle");
                StartCoroutine("BombRecastTime");
            }
        }

        /// <summary>
        /// Adds one charge tick every 0.2 s of scaled time while fewer than 3 bombs are held, so a
        /// bomb takes 20 s without grazes; the loop ends once BulletHit is set.
        /// </summary>
        IEnumerator BombCharge()
        {
            while (true)
            {
                yield return new WaitForSeconds(0.2f);
                if (GameStart && BombStock <= 2)
                {
                    BombChargeCount += 1;
                    BGslider.value = BombChargeCount;
                    if (BombChargeCount >= 100)
                    {
                        BombStock += 1;
                        SoundEffectManager.BombAddSE.Play();
                        BombChargeCount = 0;
                        BGslider.value = 0;
                        BombStockCheck();
                    }
                }
                if (BulletHit)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Each graze adds one charge tick on top of the timed ones, with the same rollover at 100.
        /// </summary>
        public void Graze()
        {
            if (MainManager.LowEffect == 0)
            {
                GrazeEffect.Emit(1);
            }

            SoundEffectManager.GrazeSE();

            if (GameStart && BombStock <= 2)
            {
                BombChargeCount += 1;
                BGslider.value = BombChargeCount;
                if (BombChargeCount >= 100)
                {
                    BombStock += 1;
                    SoundEffectManager.BombAddSE.Play();
                    BombChargeCount = 0;
                    BGslider.value = 0;
                    BombStockCheck();
                }
            }
        }

        /// <summary>
        /// Shows as many bomb icons as the stock holds; a value outside 0 to 3 leaves the icons
        /// unchanged.
        /// </summary>
        void BombStockCheck()
        {
            if (BombStock == 0)
            {
                BI1ren.color = new Color(1f, 1f, 1f, 0f);
                BI2ren.color = new Color(1f, 1f, 1f, 0f);
                BI3ren.color = new Color(1f, 1f, 1f, 0f);
            }
            if (BombStock == 1)
            {
                BI1ren.color = new Color(1f, 1f, 1f, 1f);
                BI2ren.color = new Color(1f, 1f, 1f, 0f);
                BI3ren.color = new Color(1f, 1f, 1f, 0f);
            }
            if (BombStock == 2)
            {
                BI1ren.color = new Color(1f, 1f, 1f, 1f);
                BI2ren.color = new Color(1f, 1f, 1f, 1f);
                BI3ren.color = new Color(1f, 1f, 1f, 0f);
            }
            if (BombStock == 3)
            {
                BI1ren.color = new Color(1f, 1f, 1f, 1f);
                BI2ren.color = new Color(1f, 1f, 1f, 1f);
                BI3ren.color = new Color(1f, 1f, 1f, 1f);
            }
        }

        /// <summary>
        /// Disabling the hit box collider is what keeps the bomb user from being hit.
        /// </summary>
        IEnumerator Invinsivle()
        {
            HBBC2D.enabled = false;
            yield return new WaitForSeconds(0.3f);
            HBBC2D.enabled = true;
        }

        IEnumerator BombRecastTime()
        {
            // Stopping a running ElaseGage first keeps an older fade from hiding the gauge that is
            // about to refill.
            StopCoroutine("ElaseGage");
            BRFimage.color = new Color(1f, 1f, 1f, 1f);
            BRBimage.color = new Color(1f, 1f, 1f, 1f);
            BombRecastInt = 0;
            // 100 steps of 0.03 s fill the slider from 0 to 99; BombRecast clears only once the
            // loop ends.
            while (BombRecastInt < 100)
            {
                BRslider.value = BombRecastInt;
                yield return new WaitForSeconds(0.03f);
                BombRecastInt += 1;
            }
            BombRecast = false;
            StartCoroutine("ElaseGage");
        }


        /// <summary>
        /// Blinks the recast gauge at half alpha ten times, 0.1 s per blink, then hides it.
        /// </summary>
        IEnumerator ElaseGage()
        {
            for (int i = 0; i < 10; i++)
            {
                BRFimage.color = new Color(1f, 1f, 1f, 0.5f);
                BRBimage.color = new Color(1f, 1f, 1f, 0.5f);
                yield return new WaitForSeconds(0.05f);
                BRFimage.color = new Color(1f, 1f, 1f, 1f);
                BRBimage.color = new Color(1f, 1f, 1f, 1f);
                yield return new WaitForSeconds(0.05f);
            }
            BRFimage.color = new Color(1f, 1f, 1f, 0f);
            BRBimage.color = new Color(1f, 1f, 1f, 0f);
        }

        /// <summary>
        /// Holding "5" stops the body but counts as moving, so time runs without the player moving.
        /// </summary>
        public void Key5()
        {
            if (!BulletHit)
            {
                RB2D.velocity = new Vector2(0f, 0f);
                Moving = true;
            }
        }

        public void KeyUP5()
        {
            if (!BulletHit)
            {
                Moving = false;
            }
        }

        public void KeyL()
        {
            if (!BulletHit)
            {
                Moving = true;
                StopCoroutine("MoveAnimStop");
                // Speed is added only while at or above -1.5, so it tops out near -1.65.
                if (RB2D.velocity.x >= -1.5f)
                {
                    RB2D.velocity = RB2D.velocity + new Vector2(-0.15f, 0f);
                }
                // Flips the sprite to face left and sets the recast gauge's x scale to the same
                // sign.
                transform.localScale = new Vector3(-1, 1, 1);
                BRrect.localScale = new Vector3(-0.5f, 0.5f, 1);
                anim.SetBool("Move", true);
            }
        }

        public void KeyUpL()
        {
            if (!BulletHit)
            {
                Moving = false;
                // The Move animation ends 0.25 s after release; KeyL and KeyR stop this coroutine
                // by name, so a quick re-press keeps the animation going.
                StartCoroutine("MoveAnimStop");
            }
        }

        public void KeyR()
        {
            if (!BulletHit)
            {
                Moving = true;
                StopCoroutine("MoveAnimStop");
                if (RB2D.velocity.x <= 1.5f)
                {
                    RB2D.velocity = RB2D.velocity + new Vector2(0.15f, 0f);
                }
                transform.localScale = new Vector3(1, 1, 1);
                BRrect.localScale = new Vector3(0.5f, 0.5f, 1);
                anim.SetBool("Move", true);
            }
        }

        public void KeyUpR()
        {
            if (!BulletHit)
            {
                Moving = false;
                StartCoroutine("MoveAnimStop");
            }
        }

        IEnumerator MoveAnimStop()
        {
            if (!BulletHit)
            {
                yield return new WaitForSeconds(0.25f);
                anim.SetBool("Move", false);
            }
        }

        public void BulletHitEnd()
        {
            // With ActiveSlash false, every cut scores without the 1.1 multiplier.
            ActiveSlash = false;
            GameEnd();
        }

        public void GameEnd()
        {
            // Runs only while a Bullet exists and only once, since it sets BulletHit.
            if (GameObject.FindWithTag("Bullet") != null && !BulletHit)
            {
                BGMManager.StopAllBGM();
                SoundEffectManager.CutInSE.Play();
                var GamePad = GameObject.Find("GamePad");
                if (GamePad != null)
                {
                    Destroy(GamePad);
                }
                                
                foreach (GameObject Bt in GameObject.FindGameObjectsWithTag("Bullet"))
                {
                    // Bullets outside x -2.6 to 2.6 or y -2.2 to 4.8 are sent AreaOver.
                    if (Bt.transform.position.x >= 2.6f  ||
                        Bt.transform.position.x <= -2.6f ||
                        Bt.transform.position.y >= 4.8f  ||
                        Bt.transform.position.y <= -2.2f)
                    {
                        Bt.SendMessage("AreaOver");
                    }
                }

                ren.sortingLayerName = "SlashPlayer";

                foreach (GameObject LPT in GameObject.FindGameObjectsWithTag("LaserPoint"))
                {
                    ObjectPool.instance.ReleaseGameObject(LPT);
                }

                foreach (GameObject EL in GameObject.FindGameObjectsWithTag("ElaseEffect"))
                {
                    ObjectPool.instance.ReleaseGameObject(EL);
                }

                var UI = GameObject.Find("UI");
                UI.SetActive(false);
                MainManager.BackGroundColorIn();

                (Instantiate(Resources.Load("Etc/ScoreCanvas")) as GameObject).name = "ScoreCanvas";

                // These lookups depend on ScoreCanvas having just been created; a score of 12345
                // shows as "0000012345".
                NowScore = GameObject.Find("NowScoreText").GetComponent<Text>();
                NowScore.text = NowScoreInt.ToString().PadLeft(10, '0');
                HighScore = GameObject.Find("HighScoreText").GetComponent<Text>();
                HighScore.text = HighScoreInt.ToString().PadLeft(10, '0');

                Instantiate(Resources.Load("Effect/WhiteFlash"));


                // Setting BulletHit here freezes all input handlers and the time-scale easing;
                // resetting the time scale to 1 lets the scripted timing run at normal speed.
                BulletHit = true;
                anim.SetBool("Move", false);
                anim.SetTrigger("SlashPhase1");
                RB2D.velocity = new Vector2(0f, 0f);
                Time.timeScale = 1f;
                HBren.color = new Color(1f, 1f, 1f, 0f);
                // Only the first object tagged BulletEmitter is told; every Bullet gets the
                // message.
                GameObject.FindWithTag("BulletEmitter").SendMessage("RenHit");
                foreach (GameObject Bt in GameObject.FindGameObjectsWithTag("Bullet"))
                {
                    Bt.SendMessage("RenHit");
                }
                StartCoroutine("SlashPhase");
            }
        }

        IEnumerator SlashPhase()
        {
            if (MainManager.Instance.SpeedUpButtonEnabled == 1)
            {
                // The field is replaced by the new instance, so SlashEnd destroys the instance
                // rather than the loaded prefab.
                SpeedUpButton = Instantiate(SpeedUpButton);
            }

            if (MainManager.Instance.QuickSlashButtonEnabled == 1)
            {
                QuickSlashButton = Instantiate(QuickSlashButton);
            }

            // The animation phases follow fixed delays, about 9.8 s in all before the first cut.
            yield return new WaitForSeconds(2.9f);

            anim.SetTrigger("SlashPhase2");
            yield return new WaitForSeconds(0.2f);
            SoundEffectManager.NoutouSE.Play();

            yield return new WaitForSeconds(2f);
            anim.SetTrigger("SlashPhase3");
            StartCoroutine("SlashEffectStart");

            yield return new WaitForSeconds(0.2f);
            // Pushes the body upward once, in step with the third animation phase.
            RB2D.AddForce(Vector2.up * 100f);

            yield return new WaitForSeconds(2.5f);

            anim.SetTrigger("SlashPhase4");
            yield return new WaitForSeconds(2f);

            anim.SetTrigger("SlashPhase5");
            SoundEffectManager.NoutouSE.Play();

            Instantiate(Resources.Load("Effect/WhiteFlash3"));

            StartCoroutine("SlashCounterPop");

            // Starts the cut chain: each cut ends by scheduling the next until no Bullet remains,
            // then SlashEnd runs.
            SelectBullet();
        }

        IEnumerator SlashEnd()
        {
            // HighScoreInt is not updated when the new best is saved, so the later NowScoreInt >
            // HighScoreInt check still shows the high-score notice.
            SlashCounterText.text = HitCount + "\n  Slash";

            if (MainManager.Instance.SpeedUpButtonEnabled == 1)
            {
                Destroy(SpeedUpButton);
            }

            if (MainManager.Instance.QuickSlashButtonEnabled == 1)
            {
                Destroy(QuickSlashButton);
            }

            Time.timeScale = 1f;

            if (!QuickSlash)
            {
                SoundEffectManager.HeavyShotSE.Play();
                SoundEffectManager.KatanaSE4.Play();
            }

            if (QuickSlash)
            {
                SEM.SendMessage("Slash");
            }

            Instantiate(Resources.Load("Effect/WhiteFlash"));


            if (HitCount >= 100)
            {
                StartCoroutine("Slash100");
            }

            // The best score is saved only outside the tutorial and when ranking is not disabled.
            if (NowScoreInt > HighScoreInt && !GameObject.Find("BulletEmitter1").GetComponent<BulletEmitter>().Tutorial && MainManager.RankingDisabled != 1)
            {
                PlayerPrefs.SetInt("HighScore", NowScoreInt);

                // Ranking submission is skipped for one particular stored user name.
                if (PlayerPrefs.GetString("UserName", "Null") != "ILILI.ILI")
                {
                    QuickRanking.Instance.SaveRanking(PlayerPrefs.GetString("UserName", "Null"), PlayerPrefs.GetInt("HighScore", 0), HitCount, GameObject.FindWithTag("BulletEmitter").GetComponent<BulletEmitter>().Dif, null);
                }

                PlayerPrefs.Save();
            }

            yield return new WaitForSeconds(3f);
            Time.timeScale = 1f;
            anim.SetTrigger("GameEnd");

            BGMManager.StartBGM(BGMManager.Result);
            GameObject.Find("ScoreCanvas").GetComponent<ScorePreview>().Elase = true;

            Instantiate(Resources.Load("Etc/ResultCanvas"));
            if (NowScoreInt > HighScoreInt)
            {
                yield return new WaitForSeconds(2f);
                Instantiate(Resources.Load("Etc/HighScoreNotification"));
            }
            yield return new WaitForSeconds(5f);
            Instantiate(Resources.Load("MenuButton/ResultButtonObject"));
        }

        IEnumerator Slash100()
        {
            // Starts the sprite at black and brightens each channel by 0.02 fifty times, reaching
            // full white after about 1 s.
            ren.color = new Color(0f, 0f, 0f, 1f);
            for (int i = 0; i < 50; i++)
            {
                ren.color = ren.color + new Color(0.02f, 0.02f, 0.02f, 0f);
                yield return new WaitForSeconds(0.02f);
            }
        }

        IEnumerator SlashEffectStart()
        {
            SEM.SendMessage("Slash");
            Instantiate(Resources.Load("Effect/WhiteFlash2"));

            if (MainManager.LowEffect == 0)
            {
                // The effect is parented to the effect point 1.5 units to its right, so rotating
                // the point sweeps the effect in an arc.
                var SL = Instantiate(SlashEffect, new Vector3(EFP.transform.position.x + 1.5f, EFP.transform.position.y, 0), transform.rotation);
                SL.transform.parent = EFP.transform;
            }
            // 45 steps of -8 degrees make one full clockwise turn.
            for (int i = 0; i < 45; i++)
            {
                EFP.transform.Rotate(0, 0, -8f);
                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Chooses the bullet farthest from the player; with the strict comparison, the first of
        /// equally distant bullets wins.
        /// </summary>
        void SelectBullet()
        {
            var distance = 0f;
            var saveDistance = 0f;
            GameObject target = null;

            foreach (GameObject Bt in GameObject.FindGameObjectsWithTag("Bullet"))
            {

                distance = Vector3.Distance(Bt.transform.position, transform.position);

                if (saveDistance < distance)
                {
                    target = Bt;
                    saveDistance = distance;
                }
            }
            SlashBullet(target);
        }

        void SlashBullet(GameObject TargetBullet)
        {
            // HitCount is checked before it grows, so a background object is cut on the 201st
            // slash, the 401st, and so on.
            if (HitCount == NextObjectSlashCount && BackGroundObject.Count != 0)
            {
                int RandomNo = UnityEngine.Random.Range(0, BackGroundObject.Count);
                BackGroundObject[RandomNo].SendMessage("Slash");
                ObjectPool.instance.GetGameObject(SlashEffect2, BackGroundObject[RandomNo].transform.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0,359)));
                BackGroundObject.RemoveAt(RandomNo);
                NextObjectSlashCount += 200;
            }

            // On the 1001st cut, the random-color unlock is stored in PlayerPrefs and every
            // bullet's Bullet1 gets Thousand.
            if (HitCount == 1000)
            {
                if (MainManager.RandomColorUnlock == 0)
                {
                    MainManager.RandomColorUnlock = 1;
                    PlayerPrefs.SetInt("RondomColorUnlock", 1);
                }
                Instantiate(Resources.Load("Effect/ThousandEffect"));
                foreach (GameObject Bt in GameObject.FindGameObjectsWithTag("Bullet"))
                {
                    Bt.GetComponent<Bullet1>().Thousand();
                }
                ren.color = new Color(0f, 0f, 0f, 1f);
                SoundEffectManager.CutInSE.Play();
                StartCoroutine("ColorBack");
            }

            HitCount += 1;

            var disBonusPoint = 100;
            var disBonus = Vector3.Distance(transform.position, TargetBullet.transform.position);
            var slashBonus = 1f;
            if (ActiveSlash)
            {
                slashBonus = 1.1f;
            }

            // Farther bullets earn less: with HitCount 5, distance 2.5 and no ActiveSlash bonus, 5
            // × (100 - 25) = 375; past a distance of 10 the factor goes negative and the cut takes
            // points away.
            int AddScore = Mathf.FloorToInt(HitCount * (disBonusPoint - disBonus * 10f) * slashBonus);
            var DisBonusF = (100 - disBonus * 10f);
            var DisBonus = DisBonusF.ToString("F2");
            if (Monitor != null)
            {
                ScoreMonitor.text = "\nActiveSlash = " + ActiveSlash + "\nDisBonus = " + DisBonus;
            }
            NowScoreInt += AddScore;
            NowScore.text = NowScoreInt.ToString().PadLeft(10, '0');

            if (!QuickSlash)
            {
                SoundEffectManager.PlaySlashSE();
                ObjectPool.instance.GetGameObject(SlashEffect2, TargetBullet.transform.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 359)));

                if (MainManager.LowEffect == 0)
                {
                    SlashParticle.transform.position = TargetBullet.transform.position;
                    SoundEffectManager.RandomSlashSE();
                    GameObject SP = ObjectPool.instance.GetGameObject(ScorePop, TargetBullet.transform.position, Quaternion.Euler(0,0,0));
                    var SPS = SP.GetComponent<ScorePop>();
                    SPS.ScoreTos(AddScore);
                }

            }
            // Returning the bullet to the pool removes it from the tag search, which is how the
            // chain reaches its end.
            ObjectPool.instance.ReleaseGameObject(TargetBullet);
            if (!QuickSlash)
            {
                StartCoroutine("SlashRecast");
            }

            if (QuickSlash)
            {
                // With QuickSlash the next cut starts at once inside this call, so all remaining
                // bullets are cut in one nested chain.
                On_QuickSlash();
            }

        }

        IEnumerator SlashRecast()
        {
            SlashCounterText.text = HitCount + "\n  Slash";
            SlashCounter.transform.localScale = new Vector3(1f, 1.4f, 1f);
            // The pause shrinks by 0.001 s per cut from 0.1 s and floors at 0.02 s; at HitCount 30
            // it is 0.07 s, and from about 80 cuts on it stays at 0.02 s.
            RecastTime = 0.1f - HitCount * 0.001f;

            if (RecastTime <= 0.02f)
            {
                RecastTime = 0.02f;
            }

            yield return new WaitForSeconds(RecastTime);
            if (GameObject.FindWithTag("Bullet") != null)
            {
                SelectBullet();
            }
            else
            {
                StartCoroutine("SlashEnd");
            }
        }

        void On_QuickSlash()
        {
            if (GameObject.FindWithTag("Bullet") != null)
            {
                SelectBullet();
            }
            else
            {
                StartCoroutine("SlashEnd");
            }
        }

        IEnumerator SlashCounterPop()
        {
            for (int i = 0; i < 50; i++)
            {
                // Fifty steps raise text and outline alpha by 1 in total, while the counter moves
                // toward (1.9, 3.5) by 20 × deltaTime per step.
                SlashCounterText.color = SlashCounterText.color + new Color(0f, 0f, 0f, 0.02f);
                SlashCounterOutline.effectColor = SlashCounterOutline.effectColor + new Color(0f, 0f, 0f, 0.02f);
                SlashCounterRect.transform.position = Vector2.MoveTowards(SlashCounter.transform.position, new Vector2(1.9f, 3.5f), 20 * Time.deltaTime);
                yield return new WaitForSeconds(0.01f);
            }
        }

        IEnumerator ColorBack()
        {
            // Waits 1 s after the thousand-cut flash, then fades the sprite from black to white
            // over 50 steps of 0.02 per channel.
            yield return new WaitForSeconds(1f);
            for (int i = 0; i < 50; i++)
            {
                ren.color = ren.color + new Color(0.02f, 0.02f, 0.02f, 0f);
                yield return new WaitForSeconds(0.01f);
            }
        }

    }
}
