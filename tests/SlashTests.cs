/*
 * In-game slash tests. Each starts a game from the menu, either places still bullets near Ren or
 * lets the emitter fire, and then triggers the slash. It waits for the result window and checks
 * the cut count, the score, the saved high score and the ranking entry. ResultShown, the presence
 * of the result button object, serves as the end condition throughout.
 */
using System.Linq;
using HAS;
using UnityEngine;
using Xunit;

namespace HAS.Tests
{
    public class SlashTests : GameTest
    {
        static bool ResultShown => Find("ResultButtonObject(Clone)") != null;

        [Fact]
        public void Hit_SlashCutsEveryBulletScoresSavesAndShowsResult()
        {
            StartGame();
            Click("BattleStartButton");
            Engine.Press("5");
            // Waits up to 60 s for Ren to be hit once the battle has started.
            WaitUntil(() => Player.BulletHit, 60f);

            // At the hit, the pad and UI are removed, the score is still zero and every bullet
            // lies within x −2.6 to 2.6.
            Assert.Null(Find("GamePad"));
            Assert.Null(Find("UI"));
            Assert.Equal("0000000000", TextOf("NowScoreText"));
            Assert.All(GameObject.FindGameObjectsWithTag("Bullet"), b => Assert.InRange(b.transform.position.x, -2.6f, 2.6f));
            // The bullets counted at the hit must all be cut by the time the result appears.
            int bullets = MainManager.BulletCount;

            WaitUntil(() => ResultShown, 60f);
            Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
            Assert.Equal(bullets, Player.HitCount);
            // The counter reads, for example, "12\n  Slash" for twelve cuts.
            Assert.Equal(bullets + "\n  Slash", TextOf("SlashCounter"));
            Assert.True(Player.NowScoreInt > 0);
            // The final score becomes the high score and the single ranking entry, under the name
            // REN.
            Assert.Equal(Player.NowScoreInt, PlayerPrefs.GetInt("HighScore", 0));
            QuickRanking.Entry entry = Assert.Single(QuickRanking.Instance.Entries);
            Assert.Equal("REN", entry.Name);
            Assert.Equal(Player.NowScoreInt, entry.Score);
            Assert.True(Playing("Result"));
        }

        // 遠い弾から順に HitCount × (100 − 距離×10)、選んで斬ったときは ×1.1
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Slash_ScoresFarthestFirstByDistanceWithBonusForAChosenSlash(bool chosen)
        {
            StartGame();
            // Two still bullets. A chosen slash comes from the button; otherwise a third bullet
            // moving at speed 1 supplies the hit.
            PlaceBullet(2f, -1f);
            PlaceBullet(-1f, -1.5f);
            if (chosen)
            {
                Click("SlashButton");
            }
            else
            {
                PlaceBullet(0f, -1f, 1f, 180f);
            }
            WaitUntil(() => Player.BulletHit, 1f);
            // Bullets are measured from Ren 9 s after the hit, while they still exist.
            Wait(9f);

            Vector3 ren = Find("Ren").transform.position;
            float[] distances = GameObject.FindGameObjectsWithTag("Bullet")
                .Select(b => Vector3.Distance(ren, b.transform.position)).OrderByDescending(d => d).ToArray();
            int expected = 0;
            for (int i = 0; i < distances.Length; i++)
            {
                // Take distances 2.24 and 1.75 with no bonus: floor(1 × 77.6) = 77 and floor(2 ×
                // 82.5) = 165, which gives 242.
                expected += Mathf.FloorToInt((i + 1) * (100 - distances[i] * 10f) * (chosen ? 1.1f : 1f));
            }
            Assert.Equal(chosen ? 2 : 3, distances.Length);

            WaitUntil(() => ResultShown, 20f);
            Assert.Equal(expected, Player.NowScoreInt);
        }

        [Theory]
        [InlineData("REN", 1, false, 0)]
        [InlineData("REN", 0, true, 0)]
        [InlineData("REN", 0, false, 999999999)]
        [InlineData("ILILI.ILI", 0, false, 0)]
        public void Slash_HighScoreAndRankingOnlyWhereAllowed(string name, int rankingDisabled, bool tutorial, int highScore)
        {
            // There are four cases: ranking off, a tutorial run, an unbeatable high score, and the
            // name ILILI.ILI. GameEnd is called directly rather than waiting for a hit.
            PlayerPrefs.SetInt("RankingDisabled", rankingDisabled);
            PlayerPrefs.SetInt("HighScore", highScore);
            Boot(name);
            Click(tutorial ? "TutorialButton" : "GameStartButton");
            Wait(2.4f);
            PlaceBullet(1f, -1.5f);
            Player.GameEnd();
            WaitUntil(() => ResultShown, 30f);

            bool saved = name == "ILILI.ILI";
            // Only the ILILI.ILI run writes its score as the high score. No case adds a ranking
            // entry.
            Assert.Equal(saved ? Player.NowScoreInt : highScore, PlayerPrefs.GetInt("HighScore", 0));
            Assert.Empty(QuickRanking.Instance.Entries);
        }

        [Fact]
        public void BoughtItems_SpeedUpMakesCuttingFasterAndQuickSlashCutsTheRest()
        {
            PlayerPrefs.SetInt("SpeedUpButtonEnabled", 1);
            PlayerPrefs.SetInt("QuickSlashButtonEnabled", 1);
            StartGame();
            for (int i = 0; i < 60; i++)
            {
                // Sixty still bullets in a row, with x running from −2 to 1.54 in steps of 0.06.
                PlaceBullet(-2f + i * 0.06f, 1f);
            }
            Click("SlashButton");
            Click("SpeedUpButton");
            // SpeedUp runs the game at three times speed, yet 3.5 s is not enough to cut all
            // sixty.
            Assert.Equal(3f, Time.timeScale);
            Wait(3.5f);
            Assert.InRange(Player.HitCount, 1, 59);

            // QuickSlash cuts the rest within 0.1 s, restores a time scale of 1 and removes its
            // own button canvas.
            Click("QuickSlashButton");
            Wait(0.1f);
            Assert.Equal(60, Player.HitCount);
            Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
            Assert.Equal(1f, Time.timeScale);
            Assert.Null(Find("QuickSlashButtonCanvas(Clone)"));
        }

        [Fact]
        public void RetryReloadsInGameAndBackReturnsToMenuRecordingTheTutorial()
        {
            StartGame();
            PlaceBullet(1f, -1.5f);
            Click("SlashButton");
            WaitUntil(() => ResultShown, 30f);
            GameObject firstRen = Find("Ren");
            Click("RetryButton");
            Wait(2.1f);
            // Unity's overloaded == reports a destroyed object as null, so the old Ren is checked
            // this way rather than with Assert.Null.
            Assert.True(firstRen == null);
            Assert.NotNull(Find("BattleStartButton"));
            // The retry reloads InGame with the bullet count back at zero.
            Assert.Equal(0, MainManager.BulletCount);

            PlaceBullet(1f, -1.5f);
            Click("SlashButton");
            WaitUntil(() => ResultShown, 30f);
            Click("BackButton");
            Wait(2.1f);
            Assert.NotNull(Find("MenuManager"));
            // Going back to the menu records the finished run in TutorialCount.
            Assert.Equal(1, PlayerPrefs.GetInt("TutorialCount", 0));
        }

        [Fact]
        public void DebugKeysInGame_MonitorSlashEffectAndForcedEndInNoRankingMode()
        {
            StartGame();
            Wait(0.1f);
            // The debug monitor lists the time scale and game state before the battle starts.
            Assert.Equal("TimeScale = 1\nMoving = False\nGameStart = False\nSlashCount = 0\nBulletCount = 0", TextOf("TimeScaleMonitor"));
            // Key q plays the slash effect: its sound plays and EffectPoint turns.
            Engine.Press("q");
            Wait(0.1f);
            Assert.True(Playing("KatanaSE4"));
            Assert.NotEqual(0f, Find("EffectPoint").transform.eulerAngles.z);

            PlaceBullet(1f, -1.5f);
            // Key 1 forces a hit only with ranking off. The key is released before it is pressed
            // again.
            Engine.Press("1");
            Wait(0.1f);
            Assert.False(Player.BulletHit);
            MainManager.RankingDisabled = 1;
            Engine.Release("1");
            Engine.Press("1");
            Wait(0.1f);
            Assert.True(Player.BulletHit);
        }
    }
}
