/*
 * Runs the battle scene through the test engine and checks its rules by reading scene objects,
 * PlayerPrefs and MainManager statics after fixed waits. StartBattle is the shared setup: it
 * starts the game, can pin BulletEmitter1 to one test pattern before the battle begins, turns off
 * Ren's hit box, clicks the start button and presses the 5 key. The tests cover the background
 * fade, level ups and the saved maximum, laser timing, the bullet cap, colour use, time stopping
 * when Ren stands still, and bombs.
 */
using System.Linq;
using HAS;
using UnityEngine;
using Xunit;

namespace HAS.Tests
{
    public class BattleTests : GameTest
    {
        /// <summary>
        /// Looks BulletEmitter1 up again on every use, so it reads whichever instance the scene
        /// holds at that moment.
        /// </summary>
        BulletEmitter Emitter => Find("BulletEmitter1").GetComponent<BulletEmitter>();

        // 被弾しないようにして、時間を流したまま戦闘を始める
        void StartBattle(int testPattern = -1)
        {
            StartGame();
            // A negative pattern leaves the emitter choosing patterns itself; these flags are set
            // before the start click so the first attack already uses them.
            if (testPattern >= 0)
            {
                Emitter.TestAttack = true;
                Emitter.TestSingleAttack = true;
                Emitter.SetAttackPattern = testPattern;
            }
            // With Ren's hit box off, the long waits below run without Ren being hit.
            Find("RenHitBox").GetComponent<BoxCollider2D>().enabled = false;
            Click("BattleStartButton");
            Engine.Press("5");
        }

        /// <summary>
        /// Reads the level from the on-screen text, so the text must hold a plain integer or
        /// int.Parse throws.
        /// </summary>
        static int Level => int.Parse(TextOf("BulletLvIntText"));

        static float Alpha(string name) => Find(name).GetComponent<SpriteRenderer>().color.a;

        [Fact]
        public void Battle_BackgroundFadesAndEmitterDealsPatternsWithLevelUps()
        {
            StartBattle();
            Wait(0.3f);
            // An alpha between 0.6 and 0.9 after 0.3 s shows the background is still fading.
            Assert.InRange(Alpha("BattleUnderGround"), 0.6f, 0.9f);
            Assert.Null(Find("BattleStartButton"));

            Wait(60f);
            Assert.True(Level > 2);
            // The stored maximum must follow the current level; the default 1 is used only if
            // nothing was saved.
            Assert.Equal(Level, PlayerPrefs.GetInt("MaxBulletLv", 1));
            // The bullet counter must match the number of live objects tagged Bullet.
            Assert.Equal(GameObject.FindGameObjectsWithTag("Bullet").Length, MainManager.BulletCount);
        }

        [Fact]
        public void Battle_LasersTelegraphThenFire()
        {
            StartBattle(1);
            Wait(3.2f);
            GameObject laser = GameObject.FindWithTag("LaserPoint");
            // At 3.2 s the laser is only a marker at scale 1 with no bullets; by 5.2 s it has
            // widened to 3 and fired.
            Assert.Equal(1f, laser.transform.localScale.x);
            Assert.Equal(0, MainManager.BulletCount);

            Wait(2f);
            Assert.Equal(3f, laser.transform.localScale.x);
            Assert.True(MainManager.BulletCount > 0);
        }

        [Fact]
        public void Battle_BulletMaxStopsNewBullets()
        {
            // Setting the cap before the start means no bullet may appear in the whole 30 s.
            MainManager.BulletMax = 0;
            StartBattle();
            Wait(30f);
            Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
        }

        [Theory]
        [InlineData(14, 15, 15, 16)]
        [InlineData(49, 50, 50, 50)]
        public void Battle_LevelNeedsDoubleExperienceFrom15AndStopsAt50(int start, int after1, int after2, int after3)
        {
            // Both keys are seeded so the run starts at that level and the saved maximum does not
            // lag behind it.
            PlayerPrefs.SetInt("SetBulletLv", start);
            PlayerPrefs.SetInt("MaxBulletLv", start);
            StartBattle(99);
            Wait(8.2f);
            // From 14 the first level comes by 8.2 s, but from 15 the next needs another 10 s,
            // twice as long; from 49 the level reaches 50 and then stays there.
            Assert.Equal(after1, Level);
            Wait(5f);
            Assert.Equal(after2, Level);
            Wait(5f);
            Assert.Equal(after3, Level);
            Assert.Equal(after3, MainManager.MaxBulletLv);
        }

        [Fact]
        public void Battle_RandomColourIsTakenOutWhileItsPatternRunsThenReturned()
        {
            // With BulletColor at 99, each pattern takes its colour out of ColorList while it
            // runs.
            PlayerPrefs.SetInt("BulletColor", 99);
            StartBattle(99);
            // 使用中の色と残りの色で七色がそろう
            for (int pattern = 0; pattern < 3; pattern++)
            {
                // First check at 3.1 s, then one every 5 s as the patterns follow each other.
                Wait(pattern == 0 ? 3.1f : 5f);
                int inUse = Find("CiecleEffect(Nomal)(Clone)").GetComponent<CiecleEffect1>().SetColor;
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6 }, Emitter.ColorList.Append(inUse).OrderBy(c => c));
            }
        }

        [Fact]
        public void Time_StandingStillStopsTimeAndMovingRestartsIt()
        {
            StartBattle(0);
            // Releasing 5 leaves time running at 3.9 s but stopped by 4.4 s.
            Engine.Release("5");
            Wait(3.9f);
            Assert.Equal(1f, Time.timeScale);
            Wait(0.5f);
            Assert.Equal(0f, Time.timeScale);

            GameObject bullet = GameObject.FindWithTag("Bullet");
            Vector3 frozen = bullet.transform.position;
            string clock = TextOf("TimeCountIntText");
            Wait(1f);
            // While time is stopped the bullet and the clock text must not change.
            Assert.Equal(frozen, bullet.transform.position);
            Assert.Equal(clock, TextOf("TimeCountIntText"));

            // Moving right restarts time and moves Ren past x 0; releasing stops it again, and
            // pressing 5 restarts it.
            Engine.Press("right");
            Wait(0.5f);
            Assert.Equal(1f, Time.timeScale);
            Assert.NotEqual(frozen, bullet.transform.position);
            Assert.NotEqual(clock, TextOf("TimeCountIntText"));
            Assert.True(PositionOf("Ren").x > 0);

            Engine.Release("right");
            Wait(0.5f);
            Assert.Equal(0f, Time.timeScale);
            Engine.Press("5");
            Wait(0.5f);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void Bomb_TakesStockClearsNearbyBulletsAndGivesBriefInvincibility()
        {
            // Uses the plain start instead of StartBattle, so the hit box stays on and its
            // switching by the bomb can be seen.
            StartGame();
            Click("BattleStartButton");
            Engine.Press("5");
            // The bullet at x 0.8 lies inside the clearing range and the one at 2.5 outside it.
            GameObject near = PlaceBullet(0.8f, -1.5f);
            GameObject far = PlaceBullet(2.5f, -1.5f);
            BoxCollider2D hitBox = Find("RenHitBox").GetComponent<BoxCollider2D>();

            Click("BombButton");
            Assert.False(hitBox.enabled);
            // Stock is spent from the highest icon down, so icon 3 dims first.
            Assert.Equal(0f, Alpha("BombIcon3"));
            Assert.Equal(1f, Alpha("BombIcon2"));
            Wait(0.6f);
            Assert.False(near.activeSelf);
            Assert.True(far.activeSelf);
            Assert.True(hitBox.enabled);
            Assert.Null(GameObject.FindWithTag("ElaseEffect"));
        }

        [Fact]
        public void Bomb_RecastBlocksTheNextAndStockRefillsFromGrazesAndTime()
        {
            StartBattle(99);
            Wait(4.1f);
            // Two presses of z within 0.2 s spend only one bomb.
            Engine.Press("z");
            Wait(0.1f);
            Engine.Release("z");
            Engine.Press("z");
            Wait(0.1f);
            Assert.Equal(0f, Alpha("BombIcon3"));
            Assert.Equal(1f, Alpha("BombIcon2"));

            Wait(3.5f);
            Player.KeyZ();
            Assert.Equal(0f, Alpha("BombIcon2"));

            // 一発ごとに最初のかすりだけ数える
            Wait(0.6f);
            // One hundred bullets at one spot give one graze each, 100 particles, which refills
            // exactly one stock.
            for (int i = 0; i < 100; i++)
            {
                PlaceBullet(0.2f, -1.5f);
            }
            Wait(0.1f);
            Assert.Equal(1f, Alpha("BombIcon2"));
            Assert.Equal(0f, Alpha("BombIcon3"));
            Assert.Equal(100, Find("GrazeParticle").GetComponent<ParticleSystem>().particleCount);

            // After 20.5 more seconds the last stock has refilled with time alone.
            Wait(20.5f);
            Assert.Equal(1f, Alpha("BombIcon3"));
        }
    }
}
