/*
 * Drives one bullet emitter in a Unity scene. After BattleStart it plays a pop-in animation and
 * then runs a chain of attack coroutines. Each coroutine's name is "A" plus a number drawn at
 * random from the AttackPattern pool. A pattern takes a colour from the shared ColorList bag and
 * spawns pooled bullets, lasers and BitCiecle helper objects scaled by the level Dif. It then
 * returns the colour, gains level experience and calls Attack again, so the chain never ends on
 * its own. At higher levels Attack starts a second and third chain that run alongside it. Tutorial
 * mode replaces all this with a fixed bullet stream and a timed run of help popups driven by
 * Update and FixedUpdate. RenHit stops every coroutine and fades the emitter out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    /// <summary>
    /// Needs a SpriteRenderer on the same object, scene objects named SP1 to SP5 and
    /// BulletLvIntText, an object tagged Player, and a live ObjectPool.instance, because Start and
    /// the patterns look all of these up without checking.
    /// </summary>
    public class BulletEmitter : MonoBehaviour
    {
        /// <summary>
        /// Highest pattern number put into the pool; the pool holds 0 up to this value inclusive,
        /// so the default 10 gives eleven patterns, A0 to A10. Every number in range needs a
        /// coroutine named "A" plus that number, because patterns are started by name.
        /// </summary>
        public int TotalAttackPattern = 10;
        /// <summary>
        /// Pattern numbers not yet used in the current cycle; each pick removes its number, so
        /// patterns do not repeat until Attack refills the pool.
        /// </summary>
        public List<int> AttackPattern = new List<int>();
        /// <summary>
        /// Used only when TestAttack is true: the first, second and third chains start these
        /// pattern numbers directly instead of drawing from the pool.
        /// </summary>
        public   int SetAttackPattern;
        public int SetAttackPattern2;
        public int SetAttackPattern3;
        /// <summary>
        /// When set, every chain runs the fixed SetAttackPattern numbers, which makes one pattern
        /// repeat for inspection.
        /// </summary>
        public bool TestAttack;
        /// <summary>
        /// When set, Attack never adds the second or third chain, whatever the level.
        /// </summary>
        public bool TestSingleAttack;
        private GameObject Bullet1;
        private GameObject Laser1;
        /// <summary>
        /// Current level. Start copies it from MainManager.SetBulletLv and BulletExpUp raises it.
        /// Pattern loop conditions re-read it on every pass, so a level-up during a pattern
        /// stretches that pattern's remaining loops.
        /// </summary>
        public int Dif;
        /// <summary>
        /// Spawn point objects found by name in Start; ResetSP moves one back to the emitter before
        /// a pattern uses it.
        /// </summary>
        private GameObject SP1;
        private GameObject SP2;
        private GameObject SP3;
        private GameObject SP4;
        private GameObject SP5;
        private GameObject Player;
        private GameObject CiecleEffect1;
        private GameObject BitCiecle;
        /// <summary>
        /// Experience gathered toward the next level. BulletExpUp adds to it and resets it to 0 on
        /// each level-up.
        /// </summary>
        private int BulletExp = 0;
        /// <summary>
        /// Experience needed for the next level. It starts at 100 and is changed only when a
        /// level-up lands in one of the bands that BulletExpUp checks.
        /// </summary>
        private int NextBulletExp = 100;
        /// <summary>
        /// Circle effect parented to the emitter. Nearly every pattern writes its colour here on
        /// its first steps, so it must exist before any A coroutine runs, which is why AttackRecast
        /// and TutorialAttack create it first.
        /// </summary>
        private GameObject CEF1 = null;
        /// <summary>
        /// Index 0 to 6 that picks the emitter's tint in the two colour methods at the end; any
        /// other value leaves the sprite colour as it was.
        /// </summary>
        private int EmitterColor;
        /// <summary>
        /// Bag of colour indices for random-colour mode (MainManager.BulletColor == 99). Colours
        /// are taken out while a pattern runs and put back when it ends.
        /// </summary>
        public List<int> ColorList = new();
        /// <summary>
        /// Returns the colour for a new pattern. In fixed mode it returns MainManager.BulletColor
        /// and leaves the bag alone. In random mode it refills an empty bag with 0 to 6, then
        /// removes and returns a random entry. Example: with bag {0,3,5}, index 1 gives colour 3
        /// and the bag becomes {0,5}, so a pattern running alongside cannot draw 3 until AddColor
        /// returns it.
        /// </summary>
        int GetColor()
        {
            if (ColorList.Count == 0 && MainManager.BulletColor == 99)
            {
                for(int i =0; i < 7; i++)
                {
                    ColorList.Add(i);
                }
            }

            // Placeholder only; one of the two branches below always assigns it.
            int Colors = 0;
            if (MainManager.BulletColor != 99)
            {
                Colors = MainManager.BulletColor;
            }

            if (MainManager.BulletColor == 99)
            {
                // The int overload of Random.Range excludes the upper bound, so the index is
                // always valid while the bag is non-empty.
                int index = UnityEngine.Random.Range(0, ColorList.Count);
                Colors = ColorList[index];

                ColorList.RemoveAt(index);
            }

            return Colors;
        }
        /// <summary>
        /// Puts a pattern's colour back in the bag when the pattern ends. In fixed mode the list
        /// still grows, but GetColor does not read it then.
        /// </summary>
        void AddColor(int color)
        {
            ColorList.Add(color);
        }
        /// <summary>
        /// Caches every scene object and prefab the patterns use. ren must be assigned before the
        /// tint call at the end of this method, which writes to it.
        /// </summary>
        void Start()
        {
            // The starting level comes from the menu setting; BulletExpUp can raise it and write
            // it back.
            Dif = MainManager.SetBulletLv;
            Player = GameObject.FindWithTag("Player");
            ren = GetComponent<SpriteRenderer>();
            SP1 = GameObject.Find("SP1");
            SP2 = GameObject.Find("SP2");
            SP3 = GameObject.Find("SP3");
            SP4 = GameObject.Find("SP4");
            SP5 = GameObject.Find("SP5");
            // Each "as GameObject" cast gives null if the resource at that path is missing or is
            // not a GameObject.
            Bullet1 = Resources.Load("Bullet/Bullet1") as GameObject;
            Laser1 = Resources.Load("Bullet/LaserPoint") as GameObject;
            CiecleEffect1 = Resources.Load("Effect/CiecleEffect(Nomal)") as GameObject;
            BitCiecle = Resources.Load("Bullet/BitCiecle") as GameObject;

            // Fixed-colour mode uses the chosen colour for the idle tint; mode 99 uses a random
            // one.
            if (MainManager.BulletColor != 99)
            {
                EmitterColor = MainManager.BulletColor;
            }
            if (MainManager.BulletColor == 99)
            {
                // The int overload gives 0 to 6, matching the seven tints in the colour methods.
                EmitterColor = Random.Range(0, 7);
            }
            // Sets the opaque tint at once, so the emitter is coloured before Update's flicker
            // starts.
            ColorFix();

            // The tutorial always shows level 1 on the label, whatever the saved setting.
            if (Tutorial)
            {
                BulletLvText = GameObject.Find("BulletLvIntText").GetComponent<Text>();
                BulletLvText.text = "1".ToString();
            }
            else
            {
                BulletLvText = GameObject.Find("BulletLvIntText").GetComponent<Text>();
                BulletLvText.text = MainManager.SetBulletLv.ToString();
            }
        }
        /// <summary>
        /// Entry point that starts the fight. Both branches begin the pop-in animation. Normal mode
        /// fills the pattern pool and schedules the first attack; tutorial mode schedules the
        /// tutorial stream instead.
        /// </summary>
        public void BattleStart()
        {
            if (Tutorial)
            {
                StartCoroutine("PopEffect");
                StartCoroutine("TutorialAttack");
            }
            else
            {
                StartCoroutine("PopEffect");
                // Inclusive bound: TotalAttackPattern 10 adds 0 through 10, eleven entries.
                for (int i = 0; i <= TotalAttackPattern; i++)
                {
                    AttackPattern.Add(i);
                }

                // The first attack waits for AttackRecast's delay, so the pop-in plays before any
                // bullets appear.
                StartCoroutine("AttackRecast");
            }
        }
        /// <summary>
        /// Waits 2 s, creates the circle effect as a child of the emitter, then enables the popup
        /// timers (TutorialStart) and shows the first message.
        /// </summary>
        IEnumerator TutorialAttack()
        {
            yield return new WaitForSeconds(2);
            CEF1 = Instantiate(CiecleEffect1, transform.position, transform.rotation);
            CEF1.transform.SetParent(transform);
            TutorialStart = true;
            TutorialPhase();
        }
        /// <summary>
        /// Waits 3 s, creates the circle effect parented to the emitter so it moves with it, and
        /// only then calls Attack, because each pattern writes its colour into CEF1 at once.
        /// </summary>
        IEnumerator AttackRecast()
        {
            yield return new WaitForSeconds(3);
            CEF1 = Instantiate(CiecleEffect1, transform.position, transform.rotation);
            CEF1.transform.SetParent(transform);
            Attack();
        }
        /// <summary>
        /// Shows the message for the current TutorialNo and starts the endless tutorial bullet
        /// stream.
        /// </summary>
        private void TutorialPhase()
        {
            TutorialMessagePop();
            StartCoroutine("tutorialphase");
        }
        /// <summary>
        /// Replaces any visible popup with a new one for the current TutorialNo. The popup is
        /// renamed so that later GameObject.Find calls can locate it. Font size depends on
        /// MainManager.Language (25 for 1, 20 for 2), and language 1 gets the Japanese text while
        /// any other value gets English. Each step also enables the one button it teaches. A
        /// TutorialNo above 3 leaves the prefab's own text.
        /// </summary>
        void TutorialMessagePop()
        {
            TutorialPopDestroy();
            GameObject TutorialPop = Instantiate(Resources.Load("Etc/TutorialPopObject") as GameObject);
            // FixedUpdate and TutorialPopDestroy find the popup by this exact name, so it must
            // match.
            TutorialPop.gameObject.name = "TutorialPopObject";
            Text message = TutorialPop.transform.Find("TutorialPopCanvas/TutorialPopBackGround/TutorialPopText").GetComponent<Text>();
            // "this." is needed because the local variable TutorialPop hides the field here; the
            // field marks a popup as showing so Update stops counting toward the next one.
            this.TutorialPop = true;
            if (MainManager.Language == 1)
            {
                message.fontSize = 25;
            }
            if (MainManager.Language == 2)
            {
                message.fontSize = 20;
            }

            // Steps 0 to 3 teach moving, waiting, the bomb and the slash, each unlocking its
            // button when shown.
            if (TutorialNo == 0)
            {
                if (MainManager.Language == 1)
                {
                    message.text = "左右に動くと時間が経過する。\n止まると時間も止まる。\n左右に動いてみよう。".ToString();
                }
                else
                {
                    message.text = "Left & Right moving the time goes forward.\nTime stops when moving stops".ToString();
                }
                GameObject.Find("LeftButton").GetComponent<Button>().interactable = true;
                GameObject.Find("RightButton").GetComponent<Button>().interactable = true;
            }
            else if (TutorialNo == 1)
            {
                if (MainManager.Language == 1)
                {
                    message.text = "時計マークのボタンを押し続けると\nその場で時間が経過する。\n数秒間待機してみよう。";
                }
                else
                {
                    message.text = "Hold down the\n[Clock Button]\nthe time elapses on the spot.";
                }
                GameObject.Find("WaitButton").GetComponent<Button>().interactable = true;
            }
            else if (TutorialNo == 2)
            {
                if (MainManager.Language == 1)
                {
                    message.text = "(B)ボタンを押すと残弾を消費して\nボムを使用する。\nボムは付近の弾を消滅させる。\n時間経過と弾の掠りで回復する。";
                }
                else
                {
                    message.text = "Press the (B) button\n to use Bomb.\nBomb disappears nearby bullets.";
                }
                GameObject.Find("BombButton").GetComponent<Button>().interactable = true;
            }
            else if (TutorialNo == 3)
            {
                if (MainManager.Language == 1)
                {
                    message.text = "[Slash]ボタンを押すと弾を全て\n切り捨ててゲームを終了する。\n弾の数だけスコアを獲得出来る。\n距離が近い程スコア倍率が上がる";
                }
                else
                {
                    message.text = "Press the[Slash]button,\nall the bullets are cut off\n and the game ends.\nthe closer the distance to the bullet is,the score up.";
                }
                GameObject.Find("SlashButton").GetComponent<Button>().interactable = true;
            }
        }
        /// <summary>
        /// True while a tutorial popup is on screen. FixedUpdate counts its display time, and
        /// Update waits for it to clear before timing the next message.
        /// </summary>
        public bool TutorialPop = false;
        /// <summary>
        /// Destroys the named popup if one exists, so at most one popup is shown at a time.
        /// </summary>
        private void TutorialPopDestroy()
        {
            GameObject tutorialPop = GameObject.Find("TutorialPopObject");
            if(tutorialPop != null)
            {
                Destroy(tutorialPop);
            }
        }

        /// <summary>
        /// Endless tutorial stream: every second, one bullet from each side at mirrored angles (90
        /// and -90). It has no bullet-cap check and no end, so only StopAllCoroutines in RenHit
        /// stops it. The colour it takes from the bag is never put back.
        /// </summary>
        IEnumerator tutorialphase()
        {
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            int sprite = 4;
            while (true)
            {
                // The two spawn points sit at x ±2.8 with slightly different heights, and their
                // rotations mirror each other.
                GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, new Vector2(2.8f, -0.6f),
                Quaternion.Euler(0, 0, 90));
                B1.GetComponent<Bullet1>().ParamSet(0.5f, sprite, color);
                GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, new Vector2(-2.8f, -0.1f),
                    Quaternion.Euler(0, 0, -90));
                B2.GetComponent<Bullet1>().ParamSet(0.5f, sprite, color);
                

                yield return new WaitForSeconds(1);
                

            }
        }
        /// <summary>
        /// Starts the next pattern in this chain and, once per battle for each, adds the second and
        /// third chains. Example with default settings: the pool holds 0 to 10 and a draw of index
        /// 4 starts "A4" and removes it. When one number or none is left, the pool is rebuilt, so
        /// after a draw at least one number always remains.
        /// </summary>
        void Attack()
        {
            // Refilling at one left instead of at zero keeps a number in the pool for the delayed
            // second and third chains to draw.
            if (AttackPattern.Count <= 1)
            {
                AttackPattern.Clear();
                for (int i = 0; i <= TotalAttackPattern; i++)
                {
                    AttackPattern.Add(i);
                }
            }
            // Drawn before the test branch, but used only in normal mode.
            int rand = Random.Range(0, AttackPattern.Count);

            if(TestAttack)
            {
                // Starting a coroutine by string requires a method with exactly this name on this
                // component.
                StartCoroutine("A" + SetAttackPattern);
            }

            if(!TestAttack)
            {
                StartCoroutine("A" + AttackPattern[rand]);
                AttackPattern.RemoveAt(rand);
            }
            
            // At level 15 or above, the first Attack call that finds DoubleAttack false sets it
            // and schedules a second chain. Because that pattern later calls Attack itself, two
            // chains then run at once, and the flag keeps a third copy from being added.
            if(Dif >= 15 && !DoubleAttack && !TestSingleAttack)
            {
                DoubleAttack = true;
                if (TestAttack)
                {
                    StartCoroutine("A" + SetAttackPattern2);
                }
                if(!TestAttack)
                {
                    StartCoroutine("DoubleAttackDelay");
                }
            }

            // Same scheme at level 40 with its own flag, giving up to three chains at once.
            if(Dif >= 40 && !TripleAttack && !TestSingleAttack)
            {
                TripleAttack = true;
                if (TestAttack)
                {
                    StartCoroutine("A" + SetAttackPattern3);
                }
                if (!TestAttack)
                {
                    StartCoroutine("TripleAttackDelay");
                }
            }
        }
        /// <summary>
        /// Set once a second chain has been scheduled; nothing in this class clears it.
        /// </summary>
        bool DoubleAttack = false;
        /// <summary>
        /// Waits 3 to 5 s (the int overload excludes 6), then draws and starts a pattern from the
        /// shared pool. That pattern's tail calls Attack, so it keeps running as a separate chain.
        /// </summary>
        IEnumerator DoubleAttackDelay()
        {
            yield return new WaitForSeconds(Random.Range(3, 6));
            int rand2 = Random.Range(0, AttackPattern.Count);
            StartCoroutine("A" + AttackPattern[rand2]);
            AttackPattern.RemoveAt(rand2);
        }
        bool TripleAttack = false;
        /// <summary>
        /// Like the second-chain delay but waits 7 to 10 s, so the third chain starts after the
        /// second.
        /// </summary>
        IEnumerator TripleAttackDelay()
        {
            yield return new WaitForSeconds(Random.Range(7, 11));
            int rand3 = Random.Range(0, AttackPattern.Count);
            StartCoroutine("A" + AttackPattern[rand3]);
            AttackPattern.RemoveAt(rand3);
        }
        /// <summary>
        /// Set by ElaseEmitter; it stops Update's tint flicker and ends PopEffect's pulse loop.
        /// </summary>
        private bool Elased;
        /// <summary>
        /// Spinning rings from SP1. Example with Dif 12: 15 + 12/5 = 17 rings, 0.5 s apart, each
        /// with a step of 360 / (10 + 4) ≈ 25.7°, about 14 bullets. SP1 turns 11° after every ring
        /// in a direction chosen once. At the bullet cap a ring is skipped, but the turn and the
        /// wait still happen, so the timing stays the same.
        /// </summary>
        IEnumerator A0()

        {               
            ResetSP(SP1);
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            // 0 turns counter-clockwise, 1 clockwise, for the whole pattern.
            int rand = Random.Range(0, 2);
            for (float i = 0; i < 15 + Dif / 5; i++)
            {

                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    // Dif / 3 is integer division before Mathf.Floor, and the float step makes the
                    // ring spacing even up to float rounding.
                    for (float a = 0; a < 360; a += 360 / (10 + Mathf.Floor(Dif / 3)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, SP1.transform.position,
                            Quaternion.Euler(0, 0, SP1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(0.5f, sprite, color);
                        
                    }
                   
                    SoundEffectManager.HeavyShotSE.Play();
                }
                if (rand == 0)
                {
                    SP1.transform.Rotate(0, 0, 11);
                }
                else
                {
                    SP1.transform.Rotate(0, 0, -11);
                }
                yield return new WaitForSeconds(0.5f);
            }

            // Integer remainder: while 100 - Dif is larger than 3 (any Dif below 97) this is 3, so
            // the pause lasts 3 s. Every other "% (100 - Dif)" wait in this class works the same
            // way and returns its left value while that value is smaller than 100 - Dif.
            yield return new WaitForSeconds(3 % (100 - Dif));
            // Every pattern ends in this order: gain experience, return the colour, start the next
            // pattern in the chain. A pattern cut short by RenHit never reaches this point.
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Aimed laser volley: 3 + Dif / 5 lasers (5 at Dif 10), 0.1 s apart. Each comes from SP2
        /// moved to a random x at the top and turned toward the player. There is no bullet-cap
        /// check, so lasers always fire.
        /// </summary>
        IEnumerator A1()
        {
            ResetSP(SP2);
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            for (float i = 0; i < 3 + Dif / 5; i++)
            {
                SP2.transform.position = new Vector3(Random.Range(-2.6f, 2.6f), 5, 0);
                // Aiming sets SP2's rotation, and the laser takes that rotation as it spawns.
                TargetAim(SP2);
                GameObject L1 = ObjectPool.instance.GetGameObject(Laser1, SP2.transform.position, SP2.transform.rotation);
                L1.GetComponent<LaserPoint>().LaserShotVoid(2 % (100 - Dif), 70f, color);
                SoundEffectManager.LaserPointSE.Play();
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Spawns 5 + Dif / 5 bits at random points near the top, 0.8 s apart. Each is aimed at the
        /// player when it appears and fires its fans later through A2A. This pattern does not set
        /// EmitterColor, so the emitter keeps its previous tint while CEF1 takes the new colour.
        /// </summary>
        IEnumerator A2()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            for (float i = 0; i < 5 + Dif / 5; i++)
            {
                GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(Random.Range(-2f, 2f), Random.Range(3f, 4.2f), 0),
                    Quaternion.Euler(0, 0, 0));
                Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
                // The aim is fixed now, so the fans fired 2 s later follow where the player was
                // when the bit appeared.
                TargetAim(Bit1);
                // A2A runs by itself; the last bit's fans end about 2 + 5 × 0.08 = 2.4 s after it
                // appears, within the 3 s tail before the next pattern.
                StartCoroutine(A2A(Bit1, sprite, color));
                yield return new WaitForSeconds(0.8f % (100 - Dif));
            }
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// After 2 s, fires five fans 0.08 s apart along the bit's stored angle. The step is
        /// integer division: Dif 0 gives 120 / 5 = 24, so offsets -60, -36, -12, 12, 36 (5
        /// bullets); Dif 20 gives 120 / 7 = 17, so 8 bullets from -60 to 59.
        /// </summary>
        IEnumerator A2A(GameObject Bit, int sprite, int color)
        {
            yield return new WaitForSeconds(2 % (100 - Dif));
           
            for (int i = 0; i < 5; i++)
            {
                for (float a = -60; a < 60; a += 120 / (5 + Dif / 10))
                {
                    if (MainManager.BulletCount < MainManager.BulletMax)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit.transform.position,
                            Quaternion.Euler(0, 0, Bit.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(1f, sprite, color);
                        SoundEffectManager.NomalShotSE.Play();
                    }
                }
                yield return new WaitForSeconds(0.08f);
            }
            // Marks the bit with Elase once its fans are done.
            Bit.GetComponent<BitCiecleEffect>().Elase = true;
        }
        /// <summary>
        /// Two mirrored bits at x ±1.1 sweep triads of bullets. In each of 7 + Dif / 10 waves, r
        /// steps from -45 up to 45 by 90 / (6 + Dif / 15) in integer division (15 at Dif 0, so 6
        /// steps). Every step fires three bullets 120° apart from each bit, Bit2 with the angle
        /// negated. The bits turn 4° apart each step.
        /// </summary>
        IEnumerator A3()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.1f, 3.1f, 0),
                 Quaternion.Euler(0, 0, -90));
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.1f, 3.1f, 0),
                Quaternion.Euler(0, 0, 90));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 7 + Dif / 10; i++)
            {
                // Speed restarts every wave and rises 0.05 per fired step: 0.5, 0.55, up to 0.75
                // over six steps at Dif 0. A step skipped at the cap does not raise it.
                float speed = 0.5f;
                for (float r = -45; r < 45; r += 90 / (6 + Dif / 15))
                {
                    if (MainManager.BulletCount < MainManager.BulletMax)
                    {
                        // 360 / 3 is integer 120, so the triad is exact.
                        for (int a = 0; a < 360; a += 360 / 3)
                        {
                            
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                                Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + (r + a)));
                            GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                                Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z - (r + a)));

                            B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                            B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        }
                        speed += 0.05f;
                    }
                    Bit1.transform.Rotate(0, 0, -4);
                    Bit2.transform.Rotate(0, 0, 4);
                    yield return new WaitForSeconds(0.02f % (100 - Dif));
                }

                SoundEffectManager.HeavyShotSE.Play();
                yield return new WaitForSeconds(0.5f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }

        /// <summary>
        /// Rows of falling bullets, plus an aimed burst coroutine from a bit on the emitter. The
        /// bit copies the emitter's current rotation, which A21 may have changed. After 2 s, A4B
        /// starts, and this loop drops 10 + Dif / 10 rows 1.5 s apart.
        /// </summary>
        IEnumerator A4()

        {        
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,transform.rotation);
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            // A4B runs alongside; its first wait of 3 s means its bursts begin 5 s into the
            // pattern.
            StartCoroutine(A4B(Bit1, color, sprite));

            for (int i = 0; i < 10 + Dif / 10; i++)
            {
               

                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    // Columns span x -2.7 to 2.7 at y 5.1, all rotated 180°. Example: Dif 0 gives
                    // a 5.4 / 10 = 0.54 step, about 11 columns; Dif 25 gives 5.4 / 15 = 0.36,
                    // about 16.
                    for (float a = -2.7f; a <= 2.7f; a += 5.4f / (10 + Dif / 5))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, new Vector2(a, 5.1f),
                           Quaternion.Euler(0, 0, 180));

                        B1.GetComponent<Bullet1>().ParamSet(0.6f, sprite, color);
                    }
                }
                SoundEffectManager.HeavyShotSE.Play();
                yield return new WaitForSeconds(1.5f % (100 - Dif));
            }

            yield return new WaitForSeconds(3 % (100 - Dif));

            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// After 3 s, each of 10 + Dif / 10 rounds aims the bit at the player and fires five rings
        /// 0.08 s apart. Ring size is 7 + Dif / 8 (integer division), so Dif 16 gives 9 bullets 40°
        /// apart. At the cap a round skips straight to the short 0.07 s wait.
        /// </summary>
        IEnumerator A4B(GameObject Bit1,int color,int Sprite)
        {
            yield return new WaitForSeconds(3 % (100 - Dif));
            int sprite = Sprite;
            for (int i= 0; i < 10 + Dif / 10; i++)
            {
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    TargetAim(Bit1);

                    for (int c = 0; c < 5; c++)
                    {
                        for (float a = 0; a < 360; a += 360 / (7 + Mathf.Floor(Dif / 8)))
                        {
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                                Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                            B1.GetComponent<Bullet1>().ParamSet(1f,sprite, color);
                        }
                        yield return new WaitForSeconds(0.08f % (100 - Dif));

                        SoundEffectManager.NomalShotSE.Play();
                    }
                    yield return new WaitForSeconds(0.6f % (100 - Dif));
                }
                yield return new WaitForSeconds(0.07f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
        }
        /// <summary>
        /// Four bits in a cross around the emitter (left, right, below, above, one unit away) fire
        /// rings and all turn the same way by 11° per volley. Example: Dif 10 gives 20 + 1 = 21
        /// volleys 0.6 s apart, each ring 4 + 2 = 6 bullets, 60° apart.
        /// </summary>
        IEnumerator A5()
        {           
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float BulletSpeed = 0.7f;
            int rand = Random.Range(0, 2);
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1, transform.position.y, 0),
           Quaternion.Euler(0, 0, 0));
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1, transform.position.y, 0),
           Quaternion.Euler(0, 0, 0));
            GameObject Bit3 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(0, transform.position.y + -1, 0),
           Quaternion.Euler(0, 0, 0));
            GameObject Bit4 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(0, transform.position.y + 1, 0),
           Quaternion.Euler(0, 0, 0));

            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit3.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit4.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 20 + Dif / 10; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / (4 + Mathf.Floor(Dif / 5)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        GameObject B3 = ObjectPool.instance.GetGameObject(Bullet1, Bit3.transform.position,
                        Quaternion.Euler(0, 0, Bit3.transform.eulerAngles.z + a));
                        GameObject B4 = ObjectPool.instance.GetGameObject(Bullet1, Bit4.transform.position,
                        Quaternion.Euler(0, 0, Bit4.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(BulletSpeed, sprite, color);
                        B2.GetComponent<Bullet1>().ParamSet(BulletSpeed, sprite, color);
                        B3.GetComponent<Bullet1>().ParamSet(BulletSpeed, sprite, color);
                        B4.GetComponent<Bullet1>().ParamSet(BulletSpeed, sprite, color);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                    int RotateAngle;

                    // The turn direction is chosen once, so the four rings spiral together.
                    if (rand == 0)
                    {
                        RotateAngle = 11;
                    }
                    else
                    {
                        RotateAngle = -11;
                    }
                    Bit1.transform.Rotate(0, 0, RotateAngle);
                    Bit2.transform.Rotate(0, 0, RotateAngle);
                    Bit3.transform.Rotate(0, 0, RotateAngle);
                    Bit4.transform.Rotate(0, 0, RotateAngle);
                }
                yield return new WaitForSeconds(0.6f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            Bit3.GetComponent<BitCiecleEffect>().Elase = true;
            Bit4.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Random-aimed lasers: 3 + Dif / 5 bits appear at random x at the top. Each is turned by
        /// RandomAim toward a random point on y = -1.5, fires one laser along that angle, and is
        /// marked with Elase 0.1 s later. There is no bullet-cap check.
        /// </summary>
        IEnumerator A6()
        {
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            for (float i = 0; i < 3 + Dif / 5; i++)
            {
                GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(Random.Range(-2.6f, 2.6f), 5, 0),
            Quaternion.Euler(0, 0, 0));
                Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
                RandomAim(Bit1);
                GameObject L1 = ObjectPool.instance.GetGameObject(Laser1, Bit1.transform.position, Bit1.transform.rotation);
                L1.GetComponent<LaserPoint>().LaserShotVoid(2 % (100 - Dif), 90f, color);
                SoundEffectManager.LaserPointSE.Play();
                yield return new WaitForSeconds(0.1f);
                Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            }
                yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two bits at (±2.2, 4.4), both rotated 180°, fire mirrored 120° fans: Bit1 uses negative
        /// offsets and Bit2 positive ones. Example: Dif 10 gives Floor(20 + 2) = 22, a step of
        /// about 5.45°, so about 22 bullets per bit per volley, across 15 + 1 = 16 volleys 1.5 s
        /// apart.
        /// </summary>
        IEnumerator A7()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.6f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(2.2f, 4.4f, 0),
            Quaternion.Euler(0, 0, 180));
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-2.2f, 4.4f, 0),
            Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 15 + Dif / 10; i++)
            {              
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 120; a += 120 / Mathf.Floor(20 + Dif / 5))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + -a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                }
                yield return new WaitForSeconds(1.5f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two counter-rotating spirals from the emitter's own position. The two bits only hold
        /// turning angles (+7° and -7° per volley), because bullets spawn at transform.position.
        /// There is no opening wait. Example: Dif 30 gives 40 + 6 = 46 volleys, 0.15 s apart, of 4
        /// + 2 = 6 bullets per spiral.
        /// </summary>
        IEnumerator A8()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.8f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);

            for (int i = 0; i < 40 + Dif /5; i++)
            {            
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / (4 + Mathf.Floor(Dif / 15)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.NomalShotSE.Play();

                    Bit1.transform.Rotate(0, 0, 7);
                    Bit2.transform.Rotate(0, 0, -7);
                }
                yield return new WaitForSeconds(0.15f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// One volley of parallel downward lasers in pairs mirrored about a centre posx of 0.7,
        /// -0.7 or 0. Offsets i start at 0.05 and grow by 0.15 while below 0.5 + Dif × 0.01, so Dif
        /// 20 gives offsets 0.05, 0.2, 0.35, 0.5, 0.65, five pairs. A single cap check covers the
        /// whole volley.
        /// </summary>
        IEnumerator A9()
        {
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            int rand = Random.Range(0, 3);
            float posx = 0;
            if(rand == 0)
            {
                posx = 0.7f;
            }
            if (rand == 1)
            {
                posx = -0.7f;
            }
            if (rand == 2)
            {
                posx = 0;
            }
            if (MainManager.BulletCount < MainManager.BulletMax)
            {
                for (float i = 0.05f; i < (0.4f + (0.1f + Dif * 0.01f)); i += 0.15f)
                {
                    GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(posx + i, 5, 0),
                Quaternion.Euler(0, 0, 180));
                    GameObject L1 = ObjectPool.instance.GetGameObject(Laser1, Bit1.transform.position, Bit1.transform.rotation);
                    L1.GetComponent<LaserPoint>().LaserShotVoid(5 % (100 - Dif), 100f, color);
                    GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(posx + -i, 5, 0),
                    Quaternion.Euler(0, 0, 180));
                    GameObject L2 = ObjectPool.instance.GetGameObject(Laser1, Bit2.transform.position, Bit2.transform.rotation);
                    L2.GetComponent<LaserPoint>().LaserShotVoid(5 % (100 - Dif), 100f, color);
                    Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
                    Bit2.GetComponent<BitCiecleEffect>().SetParam(color);

                    // Each bit is marked with Elase as soon as its laser has spawned.
                    Bit1.GetComponent<BitCiecleEffect>().Elase = true;
                    Bit2.GetComponent<BitCiecleEffect>().Elase = true;
                }
                SoundEffectManager.LaserPointSE.Play();
            }
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }

        /// <summary>
        /// Curved arms from the emitter. Each of 15 + Dif / 10 bursts fires Floor(4 + Dif / 10)
        /// arms. An arm is six bullets with angle offsets 0, 7, … 35 times rotate (±1) and speeds
        /// 0.3 to 0.8, so faster bullets lead along a bent line. The a loop only counts arms; their
        /// spacing comes from turning Bit1 by 360 / Floor(4 + Dif / 20). At Dif 10 that is 5 arms
        /// turned 90° apart.
        /// </summary>
        IEnumerator A10()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            int rotate = 0;
            if (rand == 0)
            {
                rotate = 1;
            }
            else
            {
                rotate = -1;
            }
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.3f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 15 + Dif / 10; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    SoundEffectManager.HeavyShotSE.Play();
                    for (float a = 0; a < 360; a += 360 / Mathf.Floor(4 + Dif / 10))
                    {                       
                        speed = 0.3f;
                        for (int c = 0; c < 40; c += 7)
                        {                          
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                            Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + c * rotate));
                            B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                            speed += 0.1f;
                        }
                        Bit1.transform.Rotate(0, 0, 360 / Mathf.Floor(4 + Dif / 20));
                    }
                    // The int overload gives 0 to 358°, so each burst starts at a new random
                    // angle.
                    Bit1.transform.Rotate(0, 0, Random.Range(0, 359));
                }
                yield return new WaitForSeconds(0.8f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Aimed expanding rings. Each of 10 + Dif / 10 rounds resets speed to 0.2, aims at the
        /// player and fires twelve rings for rad = -30 to 25 in steps of 5. Ring spacing is 45 +
        /// Dif / 5 degrees (8 bullets at Dif 0). The bit turns by rad after each ring, a net -30°
        /// per round, and speed rises by 0.1, so the last ring moves at 1.3.
        /// </summary>
        IEnumerator A11()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.4f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 10 + Dif / 10; i++)
            {
                speed = 0.2f;
                TargetAim(Bit1);
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    SoundEffectManager.HeavyShotSE.Play();
                    for (int rad = -30; rad < 30; rad += 5)
                    {
                        for (float a = 0; a < 360; a += 45 + Mathf.Floor(Dif / 5))
                        {
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                            Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                            B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        }
                        Bit1.transform.Rotate(0, 0, rad);
                        speed += 0.1f;
                        yield return new WaitForSeconds(0.05f % (100 - Dif));
                    }
                    yield return new WaitForSeconds(1 % (100 - Dif));
                }
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two top-corner bits re-aim at the player every round, then turn 20° apart and stream a
        /// 120° fan one pair at a time, 0.04 s apart. Example: Dif 15 gives Floor(15 + 5) = 20
        /// steps of 6°, with speed rising from 0.3 by 0.05 to 1.25 on the last pair.
        /// </summary>
        IEnumerator A12()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.3f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(2.2f, 4.4f, 0),
            Quaternion.Euler(0, 0, 180));
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-2.2f, 4.4f, 0),
            Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 15 + Dif / 10; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    TargetAim(Bit1);
                    TargetAim(Bit2);
                    Bit1.transform.Rotate(0, 0, 20);
                    Bit2.transform.Rotate(0, 0, -20);
                    speed = 0.3f;
                    for (float rad = 0; rad < 120; rad += 120 / Mathf.Floor(15 + Dif / 3))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                           Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + -rad));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                           Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + rad));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        SoundEffectManager.NomalShotSE.Play();
                        yield return new WaitForSeconds(0.04f % (100 - Dif));
                        speed += 0.05f;
                    }
                }
                yield return new WaitForSeconds(0.5f % (100 - Dif));             
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two rings from the emitter with different speeds, whose angle references turn in
        /// opposite directions by 11° per volley. rand picks ring speeds of (1, 0.6) or (0.4, 0.8).
        /// Each of 15 + Dif / 10 volleys has Floor(20 + Dif / 5) bullets per ring, 1 s apart.
        /// </summary>
        IEnumerator A13()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            int rand = Random.Range(0, 2);
            float speed = 1f;
            float speed2 = 0.6f;
            if (rand == 0)
            {
                speed = 0.4f;
                speed2 = 0.8f;
            }
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 15 + Dif / 10; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / Mathf.Floor(20 + Dif / 5))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, transform.position, Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, transform.position, Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed2, sprite, color);
                    }
                    SoundEffectManager.HeavyShotSE.Play();

                    Bit1.transform.Rotate(0, 0, 11);
                    Bit2.transform.Rotate(0, 0, -11);
                    yield return new WaitForSeconds(1 % (100 - Dif));
                }
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Dense double spiral from the emitter. Each of 100 + Dif steps fires two opposite bullets
        /// (a = 0 and 180) per reference, with the two references turning 7° in opposite directions
        /// and 0.04 s between steps. About 4 s of firing at Dif 0. rand picks the speed pair as in
        /// A13.
        /// </summary>
        IEnumerator A14()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            int rand = Random.Range(0, 2);
            float speed = 1f;
            float speed2 = 0.6f;
            if (rand == 0)
            {
                speed = 0.4f;
                speed2 = 0.8f;
            }
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 100 + Dif; i++)
            {              
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 180)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed2, sprite, color);
                    }
                    SoundEffectManager.NomalShotSE.Play();

                    Bit1.transform.Rotate(0, 0, 7);
                    Bit2.transform.Rotate(0, 0, -7);
                    yield return new WaitForSeconds(0.04f % (100 - Dif));
                }
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Single rotating ring source at the emitter, rotated 180° at the start and with no
        /// opening wait. rand 0 turns it +7° per ring, 1 turns it -7°, and 2 jumps to a random
        /// angle. Example: Dif 10 gives 25 + 2 = 27 rings 0.5 s apart, each 8 + 2 = 10 bullets at
        /// speed 0.3.
        /// </summary>
        IEnumerator A15()
        {
            ResetSP(SP1);
            int sprite = RandomSprite();
            int color = GetColor();
            float speed = 0.3f;
            int rand = Random.Range(0, 3);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            for (float i = 0; i < 25 + Dif / 5; i++)
            {
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / (8 + Mathf.Floor(Dif / 5)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                }
                if (rand == 0)
                {
                    Bit1.transform.Rotate(0, 0, 7);
                }
                else if (rand == 1)
                {
                    Bit1.transform.Rotate(0, 0, -7);
                }
                else
                {
                    Bit1.transform.Rotate(0, 0, Random.Range(0, 359));
                }
                yield return new WaitForSeconds(0.5f);
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two top-corner bits pointing down fire fast jittered streams in two phases. First, 30
        /// steps straight down; then 20 steps while Bit1 turns -7° and Bit2 +7° each step, 140° in
        /// all. Each step fires 2 + Dif / 25 bullets per bit at speed 1.5, and the int overload of
        /// Random.Range(-5, 5) adds -5 to 4 degrees of jitter.
        /// </summary>
        IEnumerator A16()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1.5f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(2.2f, 4.4f, 0),
            Quaternion.Euler(0, 0, 180));
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-2.2f, 4.4f, 0),
            Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int r = 0; r < 30; r++)
            {
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (int i = 0; i < 2 + Dif / 25; i++)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + Random.Range(-5, 5)));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + Random.Range(-5, 5)));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.NomalShotSE.Play();
                    yield return new WaitForSeconds(0.04f % (100 - Dif));
                }
            }
            for (int r = 0; r < 20; r++)
            {
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    Bit1.transform.Rotate(0, 0, -7);
                    Bit2.transform.Rotate(0, 0, 7);

                    for (int i = 0; i < 2 + Dif / 25; i++)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + Random.Range(-5, 5)));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + Random.Range(-5, 5)));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.NomalShotSE.Play();
                    yield return new WaitForSeconds(0.04f % (100 - Dif));
                }
            }
            yield return new WaitForSeconds(0.5f % (100 - Dif));
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Random scatter from the emitter: 80 + Dif / 2 steps 0.05 s apart, each with 3 + Dif / 25
        /// bullets. The reference bit jumps to a random angle after every bullet. All bullets in
        /// one step share a random speed from 0.5 to 1.
        /// </summary>
        IEnumerator A17()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.8f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 80 + Dif / 2; i++)
            {
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    speed = Random.Range(0.5f, 1);
                    for (int a = 0; a < 3 + Dif / 25; a++)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z));

                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        Bit1.transform.Rotate(0, 0, Random.Range(0, 359));
                    }
                }
                SoundEffectManager.NomalShotSE.Play();
                yield return new WaitForSeconds(0.05f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two bits at (±1.8, 3.4) scatter bullets in fully random directions (0 to 358°) for 80 +
        /// Dif / 2 steps, 0.08 s apart. Only the first pair uses speed 1; a new random speed from
        /// 0.5 to 1 is drawn after each pair.
        /// </summary>
        IEnumerator A18()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.8f, 3.4f, 0),
            Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.8f, 3.4f, 0),
            Quaternion.Euler(0, 0, 180));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 80 + Dif / 2; i++)
            {              
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (int a = 0; a < 2 + Dif / 25; a++)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Random.Range(0, 359)));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Random.Range(0, 359)));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        speed = Random.Range(0.5f, 1);
                    }
                }
                SoundEffectManager.NomalShotSE.Play();
                yield return new WaitForSeconds(0.08f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Aimed double ring: every volley re-aims the bit at the player and fires two rings on the
        /// same angles at speeds 1 and 0.5, so the bullets start together and separate into two
        /// circles. Ring size is 18 + Dif / 5, 22 at Dif 20, over 15 + Dif / 10 volleys 0.7 s
        /// apart.
        /// </summary>
        IEnumerator A19()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;

            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 15 + Dif / 10; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    speed = 1f;
                    TargetAim(Bit1);
                    for (float a = 0; a < 360; a += 360 / (18 + Mathf.Floor(Dif / 5)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    speed = 0.5f;
                    for (float a = 0; a < 360; a += 360 / (18 + Mathf.Floor(Dif / 5)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed , sprite, color);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                }
                yield return new WaitForSeconds(0.7f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Three bits in a triangle, one at (0, 4.2) and two at (±1.4, 2.4), each fire double rings
        /// at speeds 1 and 0.5 of 6 + Dif / 15 bullets. All three turn 6° the same way after each
        /// volley, in a direction chosen once.
        /// </summary>
        IEnumerator A20()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            int rand = Random.Range(0, 2);
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(0, 4.2f, 0),
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.4f, 2.4f, 0),
            Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit3 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.4f, 2.4f, 0),
           Quaternion.Euler(0, 0, 0));
            Bit3.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 15 + Dif / 10; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    speed = 1f;
                    for (float a = 0; a < 360; a += 360 / (6 + Mathf.Floor(Dif / 15)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B3 = ObjectPool.instance.GetGameObject(Bullet1, Bit3.transform.position,
                        Quaternion.Euler(0, 0, Bit3.transform.eulerAngles.z + a));
                        B3.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    speed = 0.5f;
                    for (float a = 0; a < 360; a += 360 / (6 + Mathf.Floor(Dif / 15)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B3 = ObjectPool.instance.GetGameObject(Bullet1, Bit3.transform.position,
                        Quaternion.Euler(0, 0, Bit3.transform.eulerAngles.z + a));
                        B3.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                    if (rand == 0)
                    {
                        Bit1.transform.Rotate(0, 0, 6);
                        Bit2.transform.Rotate(0, 0, 6);
                        Bit3.transform.Rotate(0, 0, 6);
                    }
                    else
                    {
                        Bit1.transform.Rotate(0, 0, -6);
                        Bit2.transform.Rotate(0, 0, -6);
                        Bit3.transform.Rotate(0, 0, -6);
                    }
                }
                yield return new WaitForSeconds(0.7f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            Bit3.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Timed bursts of accelerating rings. Each of 5 + Dif / 20 rounds first spins the
        /// emitter's own transform by a random amount, which also turns its CEF1 child and carries
        /// over into A4, A44 and A99, which read that rotation. Then 5 + Dif / 15 rings fire 0.08 s
        /// apart, with speed rising 0.05 from 0.8. Ring size is 15 + Dif / 5.
        /// </summary>
        IEnumerator A21()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 3);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.5f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 5 + Dif / 20; i++)
            {
                speed = 0.8f;
                transform.Rotate(0, 0, Random.Range(0, 359));
                if (MainManager.BulletCount < MainManager.BulletMax)
                {                    
                    for (int c = 0; c < 5 + Dif / 15; c++)
                    {
                        for (float a = 0; a < 360; a += 360 / (15 + Mathf.Floor(Dif / 5)))
                        {
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                            Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                            B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        }
                        SoundEffectManager.NomalShotSE.Play();
                        speed += 0.05f;
                        yield return new WaitForSeconds(0.08f % (100 - Dif));
                        // rand 0 and 1 make the rings creep 1° either way; rand 2 rotates by 0,
                        // which keeps every ring on the same angles.
                        if (rand == 0)
                        {
                            Bit1.transform.Rotate(0, 0, 1);
                        }
                        else if (rand == 1)
                        {
                            Bit1.transform.Rotate(0, 0, -1);
                        }
                        else
                        {
                            Bit1.transform.Rotate(0, 0, 0);
                        }
                    }
                }
                yield return new WaitForSeconds(1.3f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// One bit at the emitter fires 15 + Dif / 5 rings of Floor(15 + Dif / 5) bullets at speed
        /// 0.4, 0.5 s apart. It turns 3.3° per ring in a direction chosen once, so Dif 10 gives 17
        /// rings of 17 bullets.
        /// </summary>
        IEnumerator A22()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.4f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 15 + Dif / 5; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / Mathf.Floor(15 + Dif / 5))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                    if (rand == 0)
                    {
                        Bit1.transform.Rotate(0, 0, 3.3f);
                    }
                    else
                    {
                        Bit1.transform.Rotate(0, 0, -3.3f);
                    }
                }
                yield return new WaitForSeconds(0.5f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Rain of short-lived bits: each of 20 + Dif / 5 steps places a bit at a random point (x
        /// -2.4 to 2.4, y 4 to 4.8) pointing down. After 0.1 s the bit hands off to A23B. Each step
        /// lasts at least 0.18 s. The cap check gates only new bits; A23B fires without one.
        /// </summary>
        IEnumerator A23()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;

            for (int i = 0; i < 20 + Dif / 5; i++)
            {
                
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(Random.Range(-2.4f, 2.4f), Random.Range(4, 4.8f), 0),
                    Quaternion.Euler(0, 0, 180));
                    Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
                    yield return new WaitForSeconds(0.1f % (100 - Dif));
                    StartCoroutine(A23B(Bit1, speed, sprite, color));
                }
                yield return new WaitForSeconds(0.08f % (100 - Dif));
            }
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Fires 4 + Dif / 15 bursts, 0.1 s apart, of three bullets at -90, 0 and 90 degrees from
        /// the bit's angle, then marks the bit with Elase.
        /// </summary>
        IEnumerator A23B(GameObject Bit, float speed, int sprite, int color)
        {
            for (int i = 0; i < 4 + Dif / 15; i++)
            {
                for (int a = -90; a <= 90; a += 90)
                {
                    GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit.transform.position,
                    Quaternion.Euler(0, 0, Bit.transform.eulerAngles.z + a));
                    B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                }
                SoundEffectManager.NomalShotSE.Play();
                yield return new WaitForSeconds(0.1f % (100 - Dif));
            }
            Bit.GetComponent<BitCiecleEffect>().Elase = true;
        }
        /// <summary>
        /// Two anchor bits start near opposite top corners and slide toward and past each other,
        /// dropping child bits that fire downward fans through A24B. Each of 9 passes moves the
        /// anchors 11 × 0.05 = 0.55, so 4.95 in all; an anchor starting near x -2.2 ends near 2.75.
        /// </summary>
        IEnumerator A24()
        {
           
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(Random.Range(-2f, -2.4f), 4.4f, 0),
            Quaternion.Euler(0, 0, 180));
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(Random.Range(2f, 2.4f), 4f, 0),
            Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));


            for (int x = 0; x < 9; x++)
            {               
                GameObject Bit11 = ObjectPool.instance.GetGameObject(BitCiecle, Bit1.transform.position,
                Quaternion.Euler(0, 0, 180));
                Bit11.GetComponent<BitCiecleEffect>().SetParam(color);
                GameObject Bit12 = ObjectPool.instance.GetGameObject(BitCiecle, Bit2.transform.position,
                    Quaternion.Euler(0, 0, 180));
                Bit12.GetComponent<BitCiecleEffect>().SetParam(color);
                
                yield return new WaitForSeconds(0.1f % (100 - Dif));

                Bit1.transform.position += new Vector3(0.05f, 0, 0);
                Bit2.transform.position += new Vector3(-0.05f, 0, 0);
                // The child bits stay where they were dropped while the anchors keep sliding,
                // which spreads the fans across the screen.
                StartCoroutine(A24B(Bit11, Bit12, speed, sprite, color));
                yield return new WaitForSeconds(0.04f % (100 - Dif));

                for (int x2 = 0; x2 < 10; x2++)
                {
                    Bit1.transform.position += new Vector3(0.05f, 0, 0);
                    Bit2.transform.position += new Vector3(-0.05f, 0, 0);
                    yield return new WaitForSeconds(0.04f % (100 - Dif));
                }
            }

            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }

        /// <summary>
        /// Fires 5 + Dif / 15 three-bullet fans, 0.05 s apart, at absolute angles 150, 180 and 210.
        /// These ignore the bits' rotation, so every fan points the same way whatever the bit
        /// faces. Both child bits are then marked with Elase.
        /// </summary>
        IEnumerator A24B(GameObject Bit1, GameObject Bit2, float speed, int sprite, int color)
        {


            for (int i = 0; i < 5 + Dif / 15; i++)
            {
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (int a = -30; a <= 30; a += 30)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, 180 + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, 180 + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.NomalShotSE.Play();
                }
                yield return new WaitForSeconds(0.05f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            
        }
        /// <summary>
        /// Aimed fast rings with a fixed sprite 1: 20 + Dif / 5 rings 0.3 s apart at speed 3, each
        /// of Floor(15 + Dif / 5) bullets. DelaySet is called after ParamSet on each bullet.
        /// </summary>
        IEnumerator A25()
        {
            int sprite = 1;
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 20 + Dif / 5; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    TargetAim(Bit1);
                    float speed = 3;
                    for (float a = 0; a < 360; a += 360 / Mathf.Floor(15 + Dif / 5))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        B1.GetComponent<Bullet1>().DelaySet(0.15f, 1f, 0);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                }
                yield return new WaitForSeconds(0.3f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Same aimed delayed rings as A25, but from two bits at (±1.4, 3) with sprite 3, for 10 +
        /// Dif / 10 rounds.
        /// </summary>
        IEnumerator A26()
        {
            int sprite = 3;
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.4f, 3, 0),
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.4f, 3, 0),
            Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 10 + Dif / 10; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    TargetAim(Bit1);
                    TargetAim(Bit2);
                    float speed = 3;
                    for (float a = 0; a < 360; a += 360 / Mathf.Floor(15 + Dif / 5))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        B1.GetComponent<Bullet1>().DelaySet(0.15f, 1f, 0);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        B2.GetComponent<Bullet1>().DelaySet(0.15f, 1f, 0);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                }
                yield return new WaitForSeconds(0.3f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Aimed quad rings: each of 10 + Dif / 10 rounds fires four rings 0.1 s apart at speed
        /// 1.5, all passing ChangeRad to DelaySet. Sprite comes from Random.Range(1, 4), giving 1
        /// to 3, one fewer choice than RandomSprite.
        /// </summary>
        IEnumerator A27()
        {
            int sprite = Random.Range(1, 4);
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1.5f;
            float ChangeRad = 90;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 10 + Dif / 10; i++)
            {
                
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    TargetAim(Bit1);
                    for (int r = 0; r < 4; r++)
                    {
                        for (float a = 0; a < 360; a += 360 / Mathf.Floor(15 + Dif / 5))
                        {
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                            Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                            B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                            B1.GetComponent<Bullet1>().DelaySet(0.6f, 1.4f, ChangeRad);
                        }
                        SoundEffectManager.NomalShotSE.Play();
                        yield return new WaitForSeconds(0.1f % (100 - Dif));
                    }
                    // Flips between 90 and -90 after each fired round, so successive rounds
                    // alternate; a round skipped at the cap does not flip it.
                    if (ChangeRad == 90)
                    {
                        ChangeRad = -90;
                    }
                    else
                    {
                        ChangeRad = 90;
                    }
                }
                yield return new WaitForSeconds(0.8f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two bits at (±1, 2) fire eight fans 0.1 s apart in the direction opposite the player
        /// (+180). Each fan spans -45 to 45 with an integer step 90 / (10 + Dif / 10); Dif 0 gives
        /// 9, so 11 bullets. Each bullet gets DelayAim(3, 4.5) after ParamSet.
        /// </summary>
        IEnumerator A28()
        {
            int sprite = Random.Range(1, 4);
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.45f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1, 2, 0),
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1, 2, 0),
            Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 8; i++)
            {
                TargetAim(Bit1);
                TargetAim(Bit2);
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = -45; a <= 45; a += 90 / (10 + Dif / 10))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a + 180));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        B1.GetComponent<Bullet1>().DelayAim(3f, 4.5f);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a + 180));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        B2.GetComponent<Bullet1>().DelayAim(3f, 4.5f);
                    }
                    SoundEffectManager.NomalShotSE.Play();
                }
                yield return new WaitForSeconds(0.1f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Bursts of five rings 0.08 s apart. The bit turns 9° between bursts in a direction chosen
        /// once. The step is integer division: Dif 0 gives 360 / 15 = 24, 15 bullets; Dif 25 gives
        /// 360 / 20 = 18, 20 bullets.
        /// </summary>
        IEnumerator A29()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;

            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));
            for (int i = 0; i < 10 + Dif / 10; i++)
            {
                for (int c = 0; c < 5; c++)
                {
                    if (MainManager.BulletCount < MainManager.BulletMax)
                    {
                        for (float a = 0; a < 360; a += 360 / (15 + Dif / 5))
                        {
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                            Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                            B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        }
                    }
                    SoundEffectManager.NomalShotSE.Play();
                    yield return new WaitForSeconds(0.08f % (100 - Dif));
                }
                if (rand == 0)
                {
                    Bit1.transform.Rotate(0, 0, 9);
                }
                else
                {
                    Bit1.transform.Rotate(0, 0, -9);
                }
                yield return new WaitForSeconds(0.8f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// A29's burst scheme from two bits at (±1.2, 3) that turn in opposite directions. The
        /// integer step 360 / (7 + Dif / 10) gives 51 at Dif 0, so offsets 0, 51, … 357 make 8
        /// bullets with a narrower gap between the last and the first.
        /// </summary>
        IEnumerator A30()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.2f, 3, 0),
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.2f, 3, 0),
            Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 10 + Dif / 10; i++)
            {
                for (int c = 0; c < 5; c++)
                {

                    if (MainManager.BulletCount < MainManager.BulletMax)
                    {
                        for (float a = 0; a < 360; a += 360 / (7 + Dif / 10))
                        {
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                            Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                            B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                            GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                            Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                            B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        }
                    }
                    SoundEffectManager.NomalShotSE.Play();
                    yield return new WaitForSeconds(0.08f % (100 - Dif));
                }
                if (rand == 0)
                {
                    Bit1.transform.Rotate(0, 0, 9);
                    Bit2.transform.Rotate(0, 0, -9);
                }
                else
                {
                    Bit1.transform.Rotate(0, 0, -9);
                    Bit2.transform.Rotate(0, 0, 9);
                }
                yield return new WaitForSeconds(0.8f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two bits at (±1.3, 3) each fire two opposite bullets (360 / 2 = 180) every step for a
        /// fixed 150 steps. The bits turn 6° in opposite directions after each wait, giving
        /// mirrored spirals regardless of level.
        /// </summary>
        IEnumerator A31()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.3f, 3, 0),
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.3f, 3, 0),
           Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 150; i++)
            {                
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / 2)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.NomalShotSE.Play();
                }
                yield return new WaitForSeconds(0.02f % (100 - Dif));
                if (rand == 0)
                {
                    Bit1.transform.Rotate(0, 0, 6);
                    Bit2.transform.Rotate(0, 0, -6);
                }
                else
                {
                    Bit1.transform.Rotate(0, 0, -6);
                    Bit2.transform.Rotate(0, 0, 6);
                }
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// One wall of eight downward lasers across the top, at x -2.2, -1.6, … 2.0 in steps of
        /// 0.6. Each bit is marked with Elase right after its laser spawns, with no cap check.
        /// </summary>
        IEnumerator A32()
        {
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            for (float i = -2.2f; i < 2.2f; i += 0.6f)
            {
                GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(i, 5, 0),
            Quaternion.Euler(0, 0, 180));
                Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
                GameObject L1 = ObjectPool.instance.GetGameObject(Laser1, Bit1.transform.position, Bit1.transform.rotation);
                L1.GetComponent<LaserPoint>().LaserShotVoid(2 % (100 - Dif), 90f, color);
                Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            }
            SoundEffectManager.LaserPointSE.Play();
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        IEnumerator A33()
        {
            int sprite = Random.Range(1, 4);
            int color = GetColor();
            int rand = Random.Range(0, 2);
            int rotate = 90;
            if (rand == 0)
            {
                rotate = -90;
            }
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1.6f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            // Each of 20 + Dif / 5 volleys fires a ring of 20 + Dif / 10 fast bullets (speed 1.6).
            // All get DelaySet with a ±90 value chosen once, and the bit jumps to a random angle
            // between volleys.
            for (int i = 0; i < 20 + Dif / 5; i++)
            {                
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                   
                    for (float a = 0; a < 360; a += 360 / (20 + Mathf.Floor(Dif / 10)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        B1.GetComponent<Bullet1>().DelaySet(1f, 1f, rotate);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                }
                Bit1.transform.Rotate(0, 0, Random.Range(0,359));
                yield return new WaitForSeconds(0.3f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Spinning ring from a bit at (0, 1.9): 20 + Dif / 10 rings of 16 + Dif / 15 bullets at
        /// speed 1.6. Each bullet gets DelaySet with 180, and the bit turns 7° per ring in a
        /// direction chosen once.
        /// </summary>
        IEnumerator A34()
        {
            int sprite = Random.Range(1, 4);
            int color = GetColor();
            int rand = Random.Range(0, 2);
            int rotate = 180;
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1.6f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(0, 1.9f, 0),
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 20 + Dif / 10; i++)
            {              
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / (16 + Mathf.Floor(Dif / 15)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        B1.GetComponent<Bullet1>().DelaySet(1f, 1f, rotate);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                }
                if (rand == 0)
                {
                    Bit1.transform.Rotate(0, 0, 7);
                }
                else
                {
                    Bit1.transform.Rotate(0, 0, -7);
                }
                yield return new WaitForSeconds(0.3f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Fast five-way spiral: 360 / 5 is integer 72, so five bullets per step. There are 80 +
        /// Dif / 2 steps 0.05 s apart, each bullet gets DelaySet(0.4, 1.3, 70), and the bit turns
        /// 4° per fired step.
        /// </summary>
        IEnumerator A35()
        {
            int sprite = Random.Range(1, 4);
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
                       Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));
            
            for (int i = 0; i < 80 + Dif / 2; i++)
            {               
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    
                    for (float a = 0; a < 360; a += 360 / 5)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        B1.GetComponent<Bullet1>().DelaySet(0.4f, 1.3f, 70);
                    }
                    if (rand == 0)
                    {
                        Bit1.transform.Rotate(0, 0, 4);
                    }
                    else
                    {
                        Bit1.transform.Rotate(0, 0, -4);
                    }
                    SoundEffectManager.NomalShotSE.Play();
                }
                yield return new WaitForSeconds(0.05f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two rounds, 4 s apart, of laser rings aimed at the player, each with 15 + Dif / 5
        /// lasers. There is no opening wait and no cap check.
        /// </summary>
        IEnumerator A36()
        {
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            for (int i = 0; i < 2; i++)
            {
                TargetAim(Bit1);
                for (float a = 0; a < 360; a += 360 / (15 + Mathf.Floor(Dif / 5)))
                {
                    GameObject L1 = ObjectPool.instance.GetGameObject(Laser1, Bit1.transform.position, Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                    L1.GetComponent<LaserPoint>().LaserShotVoid(2 % (100 - Dif), 90, color);
                }
                SoundEffectManager.LaserPointSE.Play();
                yield return new WaitForSeconds(4 % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Single turning stream: each of 130 + Dif / 2 steps fires four bullets on the same angle
        /// at speeds 0.8, 0.9, 1.0 and 1.1, so each shot spreads into a short line. The bit turns
        /// 7° per step, 0.02 s apart.
        /// </summary>
        IEnumerator A37()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
                    Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 130 + Dif / 2; i++)
            {                
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    
                    speed = 0.8f;
                    for (int c = 0; c < 4; c++)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        speed += 0.1f;
                    }
                }
                if (rand == 0)
                {
                    Bit1.transform.Rotate(0, 0, 7);
                }
                else
                {
                    Bit1.transform.Rotate(0, 0, -7);
                }
                SoundEffectManager.NomalShotSE.Play();
                yield return new WaitForSeconds(0.02f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// A row of bits at y 3 appears one at a time, 0.2 s apart, left to right or right to left.
        /// Each fires one ring through A38B just after its wait. The x loop runs about 21 times at
        /// 0.2 spacing.
        /// </summary>
        IEnumerator A38()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            if(rand == 0)
            {
                for (float i = -2.2f; i < 2f; i += 0.2f)
                {
                    GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(i, 3, 0),
                    Quaternion.Euler(0, 0, 0));
                    Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
                    yield return new WaitForSeconds(0.2f % (100 - Dif));
                    StartCoroutine(A38B(Bit1, speed, sprite, color));
                }
            }
            else
            {
                for (float i = 2.2f; i > -2f; i -= 0.2f)
                {
                    GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(i, 3, 0),
                    Quaternion.Euler(0, 0, 0));
                    Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
                    yield return new WaitForSeconds(0.2f % (100 - Dif));
                    StartCoroutine(A38B(Bit1, speed, sprite, color));
                }
            }
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Fires one ring, then marks the bit with Elase 2 s later. The step is integer division:
        /// Dif 0 gives 360 / 10 = 36, 10 bullets; Dif 15 gives 360 / 13 = 27, 14 bullets.
        /// </summary>
        IEnumerator A38B(GameObject Bit1, float speed, int sprite, int color)
        {
            if (MainManager.BulletCount < MainManager.BulletMax)
            {
                for (float a = 0; a < 360; a += 360 / (10 + Dif / 5))
                {
                    GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                    Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                    B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                }
                SoundEffectManager.HeavyShotSE.Play();
            }
            yield return new WaitForSeconds(2 % (100 - Dif));
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
        }
        /// <summary>
        /// Two bits at the emitter each fire a four-way cross (360 / 4 = 90) every 0.04 s for 60 +
        /// Dif / 2 steps. They turn 7° in opposite directions whether or not the step fired.
        /// </summary>
        IEnumerator A39()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1.3f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
                       Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
                       Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));
            for (int i = 0; i < 60 + Dif / 2; i++)
            {                
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    
                    for (float a = 0; a < 360; a += 360 / 4)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }

                }
                Bit1.transform.Rotate(0, 0, 7);
                Bit2.transform.Rotate(0, 0, -7);
                SoundEffectManager.NomalShotSE.Play();
                yield return new WaitForSeconds(0.04f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Same counter-rotating crosses as A39, but from bits at (±1.5, 3), with rand choosing
        /// which bit turns which way.
        /// </summary>
        IEnumerator A40()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1.3f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.5f, 3, 0),
                       Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.5f, 3, 0),
                       Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));
            for (int i = 0; i < 60 + Dif / 2; i++)
            {                
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    
                    for (float a = 0; a < 360; a += 360 / 4)
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                }
                if (rand == 0)
                {
                    Bit1.transform.Rotate(0, 0, 7);
                    Bit2.transform.Rotate(0, 0, -7);
                }
                else
                {
                    Bit1.transform.Rotate(0, 0, -7);
                    Bit2.transform.Rotate(0, 0, 7);
                }
                SoundEffectManager.NomalShotSE.Play();
                yield return new WaitForSeconds(0.04f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Three bits in a triangle, all rotated 180°, fire three-way shots (120° apart) for a
        /// fixed 80 steps, 0.08 s apart. The bits hold still for the first 15 steps and then all
        /// turn 7° the same way.
        /// </summary>
        IEnumerator A41()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            int rand = Random.Range(0, 2);
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(0f, 4.2f, 0),
     Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.4f, 2.4f, 0),
     Quaternion.Euler(0, 0, 180));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit3 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.4f, 2.4f, 0),
    Quaternion.Euler(0, 0, 180));
            Bit3.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 80; i++)
            {              
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / Mathf.Floor(3))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                        Quaternion.Euler   (0, 0, Bit1.transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B2 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                        Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                        B2.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                        GameObject B3 = ObjectPool.instance.GetGameObject(Bullet1, Bit3.transform.position,
                        Quaternion.Euler(0, 0, Bit3.transform.eulerAngles.z + a));
                        B3.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.NomalShotSE.Play();
                }
                yield return new WaitForSeconds(0.08f % (100 - Dif));
                if (i >= 15)
                {
                    if (rand == 0)
                    {
                        Bit1.transform.Rotate(0, 0, 7);
                        Bit2.transform.Rotate(0, 0, 7);
                        Bit3.transform.Rotate(0, 0, 7);
                    }
                    else
                    {
                        Bit1.transform.Rotate(0, 0, -7);
                        Bit2.transform.Rotate(0, 0, -7);
                        Bit3.transform.Rotate(0, 0, -7);
                    }
                }
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            Bit3.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Two bits at (±1.5, 3) fire two rounds of laser rings, 4 s apart, each aimed at the
        /// player. Each ring has 7 + Dif / 10 lasers per bit. There is no opening wait and no cap
        /// check.
        /// </summary>
        IEnumerator A42()
        {
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.5f, 3f, 0),
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.5f, 3f, 0),
            Quaternion.Euler(0, 0, 0));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            for (int i = 0; i < 2; i++)
            {
                TargetAim(Bit1);
                TargetAim(Bit2);
                for (float a = 0; a < 360; a += 360 / (7 + Mathf.Floor(Dif / 10)))
                {
                    GameObject L1 = ObjectPool.instance.GetGameObject(Laser1, Bit1.transform.position, Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                    L1.GetComponent<LaserPoint>().LaserShotVoid(2 % (100 - Dif), 90, color);
                    GameObject L2 = ObjectPool.instance.GetGameObject(Laser1, Bit2.transform.position, Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                    L2.GetComponent<LaserPoint>().LaserShotVoid(2 % (100 - Dif), 90, color);
                }
                SoundEffectManager.LaserPointSE.Play();
                yield return new WaitForSeconds(4 % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Triple rings with a turning angle pattern. Trace: the first round fires with rotate 180,
        /// then turns the bit 180° and sets rotate to -90. After that, every round turns the bit
        /// 90° and rotate alternates -90, 90, -90, and so on. The value at the time a round fires
        /// is what its bullets pass to DelaySet.
        /// </summary>
        IEnumerator A43()
        {
            int sprite = Random.Range(1, 4);
            int color = GetColor();

            int setangle = 0;
            int rotate = 180;
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1.6f;
           

            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(0, 1.9f, 0),
            Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 20 + Dif / 10; i++)
            {              
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    
                    for (int c = 0; c < 3; c++)
                    {
                        for (float a = 0; a < 360; a += 360 / (16 + Mathf.Floor(Dif / 15)))
                        {
                            GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                            Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                            B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                            B1.GetComponent<Bullet1>().DelaySet(1f, 1f, rotate);
                        }
                        SoundEffectManager.HeavyShotSE.Play();
                        yield return new WaitForSeconds(0.07f % (100 - Dif));
                    }
                    yield return new WaitForSeconds(0.2f % (100 - Dif));
                }
                if (setangle == 0)
                {
                    Bit1.transform.Rotate(0, 0, rotate);
                    rotate = -90;
                    setangle = 1;
                }
                else
                {
                    Bit1.transform.Rotate(0, 0, -rotate);
                    rotate = 90;
                    setangle = 0;
                }
                yield return new WaitForSeconds(0.3f % (100 - Dif));
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Widening rings from the emitter: i goes up by 6 per pass (the extra 5 plus the loop's
        /// 1), so i = 0, 6, 12, 18, 24 gives five rings 0.5 s apart. Size is Floor(50 + i + Dif /
        /// 2), so 55, 61, 67, 73, 79 at Dif 10. Bullets use the emitter's own angle, not Bit1's.
        /// </summary>
        IEnumerator A44()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.8f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
       Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            for (int i = 0; i < 25; i++)
            {
                
                if (MainManager.BulletCount < MainManager.BulletMax)
                {
                    for (float a = 0; a < 360; a += 360 / Mathf.Floor(50 + i + (Dif / 2)))
                    {
                        GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                        Quaternion.Euler(0, 0, transform.eulerAngles.z + a));
                        B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                    }
                    SoundEffectManager.HeavyShotSE.Play();
                }
                yield return new WaitForSeconds(0.5f % (100 - Dif));
                i+= 5;
            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Three dense rings in turn, one per triangle bit, 0.5 s apart. Each bit is aimed at the
        /// player just before it fires Floor(50 + Dif / 2) bullets at speed 0.7. A single cap check
        /// covers all three rings.
        /// </summary>
        IEnumerator A45()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 0.7f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(0f, 4.2f, 0),
                 Quaternion.Euler(0, 0, 180));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit2 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(-1.4f, 2.4f, 0),
                 Quaternion.Euler(0, 0, 180));
            Bit2.GetComponent<BitCiecleEffect>().SetParam(color);
            GameObject Bit3 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(1.4f, 2.4f, 0),
    Quaternion.Euler(0, 0, 180));
            Bit3.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));

            if (MainManager.BulletCount < MainManager.BulletMax)
            {
                TargetAim(Bit1);
                for (float a = 0; a < 360; a += 360 / Mathf.Floor(50 + Dif / 2))
                {
                    GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit1.transform.position,
                    Quaternion.Euler(0, 0, Bit1.transform.eulerAngles.z + a));
                    B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                }
                SoundEffectManager.HeavyShotSE.Play();
                yield return new WaitForSeconds(0.5f % (100 - Dif));
                TargetAim(Bit2);
                for (float a = 0; a < 360; a += 360 / Mathf.Floor(50 + Dif / 2))
                {
                    GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit2.transform.position,
                    Quaternion.Euler(0, 0, Bit2.transform.eulerAngles.z + a));
                    B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                }
                SoundEffectManager.HeavyShotSE.Play();
                yield return new WaitForSeconds(0.5f % (100 - Dif));
                TargetAim(Bit3);
                for (float a = 0; a < 360; a += 360 / Mathf.Floor(50 + Dif / 2))
                {
                    GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, Bit3.transform.position,
                    Quaternion.Euler(0, 0, Bit3.transform.eulerAngles.z + a));
                    B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);
                }
                SoundEffectManager.HeavyShotSE.Play();
            }
            yield return new WaitForSeconds(0.5f % (100 - Dif));
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            Bit2.GetComponent<BitCiecleEffect>().Elase = true;
            Bit3.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// After 2 s, fires one bullet along the emitter's own angle.
        /// </summary>
        IEnumerator A99()
        {
            int sprite = RandomSprite();
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            float speed = 1f;
            GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, transform.position,
     Quaternion.Euler(0, 0, 0));
            Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
            yield return new WaitForSeconds(2 % (100 - Dif));
            if (MainManager.BulletCount < MainManager.BulletMax)
            {
                
                GameObject B1 = ObjectPool.instance.GetGameObject(Bullet1, transform.position,
                Quaternion.Euler(0, 0, transform.eulerAngles.z));
                B1.GetComponent<Bullet1>().ParamSet(speed, sprite, color);

            }
            Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// The same random-aimed laser sequence as A6: 3 + Dif / 5 lasers from random top
        /// positions, each bit marked with Elase 0.1 s after firing.
        /// </summary>
        IEnumerator A98()
        {
            int color = GetColor();
            CEF1.GetComponent<CiecleEffect1>().SetColor = color;
            EmitterColor = color;
            for (float i = 0; i < 3 + Dif / 5; i++)
            {
                GameObject Bit1 = ObjectPool.instance.GetGameObject(BitCiecle, new Vector3(Random.Range(-2.6f, 2.6f), 5, 0),
            Quaternion.Euler(0, 0, 0));
                Bit1.GetComponent<BitCiecleEffect>().SetParam(color);
                RandomAim(Bit1);
                GameObject L1 = ObjectPool.instance.GetGameObject(Laser1, Bit1.transform.position, Bit1.transform.rotation);
                L1.GetComponent<LaserPoint>().LaserShotVoid(2 % (100 - Dif), 90f, color);
                SoundEffectManager.LaserPointSE.Play();
                yield return new WaitForSeconds(0.1f);
                Bit1.GetComponent<BitCiecleEffect>().Elase = true;
            }
            yield return new WaitForSeconds(3 % (100 - Dif));
            BulletExpUp(100);
            AddColor(color);
            Attack();
        }
        /// <summary>
        /// Adds experience and raises the level by one when it reaches NextBulletExp, updating the
        /// label and saving a new record. Gains stop once Dif passes 49, so the highest reachable
        /// level is 50. Example: at Dif 14 one pattern gives 100 ≥ 100, so Dif becomes 15 and
        /// NextBulletExp 200, and each later level below 41 takes two patterns.
        /// </summary>
        private void BulletExpUp(int Exp)
        {
            if (Dif <= 49)
            {
                BulletExp += Exp;
                if (BulletExp >= NextBulletExp)
                {
                    Dif += 1;
                    BulletLvText.text = Dif.ToString();
                    // Saves only when the new level beats the stored best, and also sets the
                    // menu's chosen level to it.
                    if(MainManager.MaxBulletLv < Dif)
                    {
                        PlayerPrefs.SetInt("MaxBulletLv", Dif);
                        PlayerPrefs.SetInt("SetBulletLv", Dif);
                        MainManager.MaxBulletLv = Dif;
                        MainManager.SetBulletLv = Dif;
                    }
                    BulletExp = 0;
                    // NextBulletExp changes only in these bands. A game started at level 41 or
                    // higher keeps the initial 100, so every finished pattern gives a level until
                    // 50.
                    if (Dif >= 15 && Dif <= 40)
                    {
                        NextBulletExp = 200;
                    }
                    else if (Dif >= 50)
                    {
                        NextBulletExp = 999999;
                    }
                }
            }
        }
        /// <summary>
        /// Turns the object so its local up axis points at the player. Bullet angles are this
        /// rotation's z plus an offset, so offset 0 is the aimed direction.
        /// </summary>
        void TargetAim(GameObject FromSP)
        {
            Vector3 diff = (Player.transform.position - FromSP.transform.position).normalized;
            FromSP.transform.rotation = Quaternion.FromToRotation(Vector3.up, diff);
        }
        /// <summary>
        /// Like TargetAim, but toward a random point with x between -2.2 and 2.2 on the line y =
        /// -1.5.
        /// </summary>
        void RandomAim(GameObject FromSP)
        {
            Vector3 diff = (new Vector3(Random.Range(-2.2f, 2.2f), -1.5f, 0) - FromSP.transform.position).normalized;
            FromSP.transform.rotation = Quaternion.FromToRotation(Vector3.up, diff);
        }
        /// <summary>
        /// Like RandomAim, but toward a given x on the line y = -1.5.
        /// </summary>
        void SetAim(GameObject FromSP, float xPos)
        {
            Vector3 diff = (new Vector3(xPos, -1.5f, 0) - FromSP.transform.position).normalized;

            FromSP.transform.rotation = Quaternion.FromToRotation(Vector3.up, diff);
        }
        /// <summary>
        /// The int overload of Random.Range excludes 5, so this gives sprite indices 1 to 4.
        /// </summary>
        int RandomSprite()
        {
            int rand = Random.Range(1, 5);
            return rand;
        }

        /// <summary>
        /// Moves a spawn point back onto the emitter and clears its rotation, so turns left by an
        /// earlier pattern do not carry over.
        /// </summary>
        void ResetSP(GameObject SP)
        {
            SP.transform.rotation = Quaternion.Euler(0, 0, 0);
            SP.transform.position = transform.position;
        }

        /// <summary>
        /// Moves all five spawn points back onto the emitter without resetting their rotations.
        /// </summary>
        void ResetAllSP()
        {
            SP1.transform.position = transform.position;
            SP2.transform.position = transform.position;
            SP3.transform.position = transform.position;
            SP4.transform.position = transform.position;
            SP5.transform.position = transform.position;
        }
        /// <summary>
        /// Called from outside to end this emitter. Stopping every coroutine halts all chains,
        /// pending delays, PopEffect and the tutorial stream. Stopped patterns never reach their
        /// tail, so their colours are not returned and no further Attack calls happen. Then the
        /// fade-out starts.
        /// </summary>
        public void RenHit()
        {
            StopAllCoroutines();
            StartCoroutine("ElaseEmitter");
        }
        /// <summary>
        /// Chooses the tutorial flow in Start and BattleStart instead of the attack chains.
        /// </summary>
        public bool Tutorial;
        /// <summary>
        /// Current tutorial step; 0 to 3 have messages, and FixedUpdate advances it after each
        /// popup has been shown long enough.
        /// </summary>
        public int TutorialNo;
        /// <summary>
        /// Real seconds since the last popup cleared; Update shows the next message once this
        /// reaches 5.
        /// </summary>
        public float TutorialPopTime = 0;
        /// <summary>
        /// Seconds a popup has been shown while time runs normally; FixedUpdate clears the popup
        /// once this reaches 4.
        /// </summary>
        public float TutorialElaseTime = 0;
        /// <summary>
        /// Set by TutorialAttack so neither timer runs during the opening delay.
        /// </summary>
        bool TutorialStart = false;
        /// <summary>
        /// Counts how long the current popup has been shown, only while Time.timeScale is 1. After
        /// 4 s it resets both timers, advances TutorialNo and sets Elase on the popup. Inside
        /// FixedUpdate, Time.deltaTime returns the fixed step, so the count follows physics steps.
        /// </summary>
        private void FixedUpdate()
        {
            if (TutorialPop && Time.timeScale == 1 && TutorialStart && TutorialNo <= 4)
            {
                TutorialElaseTime += Time.deltaTime;
            }
            if (TutorialPop && TutorialElaseTime >= 4 && Time.timeScale == 1)
            {
                TutorialPopTime = 0;
                TutorialElaseTime = 0;
                this.TutorialPop = false;
                TutorialNo += 1;
                GameObject TutorialPop = GameObject.Find("TutorialPopObject");
                if (TutorialPop != null)
                {
                    TutorialPop.GetComponent<TutorialPopMessage>().Elase = true;
                }
            }
        }
        /// <summary>
        /// Update drives the gap between tutorial popups and the emitter's tint flicker.
        /// </summary>
        void Update()
        {
            //チュートリアル
            if (Tutorial && !TutorialPop && TutorialStart)
            {
                // Unscaled time keeps this gap counting even while Time.timeScale is 0.
                TutorialPopTime += Time.unscaledDeltaTime;
                // Only steps 0 to 3 have messages, so no popup appears after the fourth.
                if (TutorialPopTime >= 5 && !TutorialPop && TutorialNo <= 3)
                {
                    TutorialPop = true;
                    TutorialMessagePop();
                    TutorialPopTime = 0;
                }
            }

            //エフェクト
            if (!Elased)
            {
                // Scaled time: the flicker pauses whenever Time.timeScale is 0. Between 0.05 and
                // 0.1 s the tint is at 0.7 alpha, then the timer resets and full alpha returns, so
                // the sprite blinks every 0.1 s.
                EffectTime += Time.deltaTime;
                if (EffectTime >= .05f)
                {
                    ColorEffect();
                }
                if (EffectTime >= .1f)
                {
                    EffectTime = 0;
                    ColorFix();
                }
            }
            
        }

        /// <summary>
        /// Sets the emitter's tint at 0.7 alpha for EmitterColor 0 to 6: red, orange, yellow,
        /// green, cyan, light blue and magenta, in that order.
        /// </summary>
        void ColorEffect()
        {
            if (EmitterColor == 0)
            {
                ren.color = new Color(1, 0f, 0f, 0.7f);
            }
            if (EmitterColor == 1)
            {
                ren.color = new Color(1, 0.5f, 0f, 0.7f);
            }
            if (EmitterColor == 2)
            {
                ren.color = new Color(1, 1, 0f, 0.7f);
            }
            if (EmitterColor == 3)
            {
                ren.color = new Color(0, 1, 0f, 0.7f);
            }
            if (EmitterColor == 4)
            {
                ren.color = new Color(0f, 1, 1, 0.7f);
            }
            if (EmitterColor == 5)
            {
                ren.color = new Color(0.5f, 0.5f, 1, 0.7f);
            }
            if (EmitterColor == 6)
            {
                ren.color = new Color(1, 0f, 1, 0.7f);
            }
        }
        /// <summary>
        /// Sets the same seven tints as the method above, but opaque; Start and the flicker's reset
        /// both use it.
        /// </summary>
        void ColorFix()
        {
            if (EmitterColor == 0)
            {
                ren.color = new Color(1, 0f, 0f, 1f);
            }
            if (EmitterColor == 1)
            {
                ren.color = new Color(1, 0.5f, 0f, 1f);
            }
            if (EmitterColor == 2)
            {
                ren.color = new Color(1, 1, 0f, 1f);
            }
            if (EmitterColor == 3)
            {
                ren.color = new Color(0, 1, 0f, 1f);
            }
            if (EmitterColor == 4)
            {
                ren.color = new Color(0f, 1, 1, 1f);
            }
            if (EmitterColor == 5)
            {
                ren.color = new Color(0.5f, 0.5f, 1, 1f);
            }
            if (EmitterColor == 6)
            {
                ren.color = new Color(1, 0f, 1, 1f);
            }
        }
        /// <summary>
        /// Grows the emitter by 0.1 in scale ten times over 1 s, then pulses it down and up by 0.1
        /// every 0.1 s until Elased is set.
        /// </summary>
        IEnumerator PopEffect()
        {
            for (int i = 0; i < 10; i++)
            {
                transform.localScale += new UnityEngine.Vector3(0.1f, 0.1f, 0);
                yield return new WaitForSeconds(0.1f);
            }
            while (true)
            {
                    transform.localScale += new UnityEngine.Vector3(.1f * -1, .1f * -1, 0);
                    yield return new WaitForSeconds(0.05f);
                    transform.localScale += new UnityEngine.Vector3(0.1f, 0.1f, 0);
                    yield return new WaitForSeconds(0.05f);
                    if (Elased == true)
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// Marks the emitter as gone, then in ten steps 0.05 s apart shrinks it by 0.1 and lowers
        /// its alpha by 0.1, taking 0.5 s in all.
        /// </summary>
        IEnumerator ElaseEmitter()
        {
            Elased = true;
            for (int i = 0; i < 10; i++)
            {
                transform.localScale += new UnityEngine.Vector3(.1f * -1, .1f * -1, 0);
                ren.color += new Color(0, 0, 0 , -0.1f);
                yield return new WaitForSeconds(0.05f);
            }
        }
        /// <summary>
        /// SpriteRenderer on this object, cached in Start; every tint method and the fade-out write
        /// to it.
        /// </summary>
        SpriteRenderer ren;
        /// <summary>
        /// Scaled seconds since the last full-alpha tint; Update resets it every 0.1 s.
        /// </summary>
        float EffectTime;
        /// <summary>
        /// Level label found in Start; BulletExpUp writes the new level into it.
        /// </summary>
        Text BulletLvText;
    }

}
