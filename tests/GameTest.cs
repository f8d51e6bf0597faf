/*
 * Base class for every game test. Its constructor resets the engine's shared static world,
 * registers the game assets, seeds UnityEngine.Random and clears the ranking and the static
 * MainManager and BGMManager values, so each test starts from the same state. Tests then call Boot
 * or StartGame, drive the game with Click, Wait and WaitUntil, and read it back through Find,
 * TextOf, PositionOf and Playing. Time is counted in engine frames at 60 per second.
 */
using System;
using HAS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// エンジンの代役はひとつの静的な世界なので、テストは一つずつ走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HAS.Tests
{
    // 各テストの前に世界・PlayerPrefs・ゲームの静的な値を初期化し、ホストと同じく Menu から始める
    public abstract class GameTest : IDisposable
    {
        protected GameTest()
        {
            Engine.Reset();
            GameAssets.Register();
            // A fixed seed makes everything drawn from UnityEngine.Random repeat identically from
            // run to run.
            UnityEngine.Random.InitState(7);
            QuickRanking.Instance.Entries.Clear();
            // These are static fields, so a value changed by one test would otherwise carry into
            // the next.
            MainManager.BulletMax = 1500;
            MainManager.ButtonPush1 = MainManager.ButtonPush2 = MainManager.ButtonPush5 = false;
            BGMManager.FeadOut = false;
        }

        /// <summary>
        /// xunit disposes each test instance after the test, so any error the engine logged fails
        /// the test even when all its asserts passed.
        /// </summary>
        public void Dispose() => Assert.Empty(Engine.Errors);

        // name が null なら初回起動（名前も言語もまだ無い）
        protected void Boot(string name = "REN")
        {
            // With null, neither the name nor the language key is written, and the menu boots as
            // on a first run.
            if (name != null)
            {
                PlayerPrefs.SetString("UserName", name);
                PlayerPrefs.SetInt("Language", 2);
            }
            SceneManager.LoadScene("Menu");
            // Round(0.04 × 60) gives 2 frames, enough for the Menu scene to start before the test
            // inspects it.
            Wait(0.04f);
        }

        protected static void Wait(float seconds)
        {
            // Seconds are rounded to frames: 1.1 s is 66 frames, and 0.02 s is Round(1.2), which
            // is 1 frame.
            for (int i = 0; i < Math.Round(seconds * 60); i++)
            {
                Engine.Frame();
            }
        }

        protected static void WaitUntil(Func<bool> condition, float seconds)
        {
            // Stops early once the condition holds. The final assert re-checks it, so running out
            // of seconds × 60 frames fails the test.
            for (int i = 0; i < seconds * 60 && !condition(); i++)
            {
                Engine.Frame();
            }
            Assert.True(condition());
        }

        protected static GameObject Find(string name) => GameObject.Find(name);

        protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

        protected static Vector3 PositionOf(string name) => Find(name).transform.position;

        /// <summary>
        /// The message carries the object name, so a missing or unclickable button is easy to
        /// trace.
        /// </summary>
        protected static void Click(string name) => Assert.True(Engine.Click(Find(name)?.GetComponent<Button>()), "no button to click: " + name);

        protected static bool Playing(string sound) => Find(sound).GetComponent<AudioSource>().isPlaying;

        protected static Ren Player => Find("Ren").GetComponent<Ren>();

        // メニューからゲーム画面へ
        protected void StartGame(string name = "REN")
        {
            Boot(name);
            Click("GameStartButton");
            // 2.4 s covers the slash effect and the InGame load;
            // StartGame_LoadsInGameAfterTheSlashEffectOnlyOnce checks this at 0.5 + 1.9 s.
            Wait(2.4f);
        }

        // 動かない弾を置く（Ren から見た位置）
        protected static GameObject PlaceBullet(float x, float y, float speed = 0, float angle = 0)
        {
            // Takes a Bullet1 from the pool at (x, y), turned by angle about z. A speed of 0
            // leaves it still.
            GameObject bullet = ObjectPool.instance.GetGameObject(Resources.Load("Bullet/Bullet1") as GameObject,
                new Vector3(x, y, 0), Quaternion.Euler(0, 0, angle));
            bullet.GetComponent<Bullet1>().ParamSet(speed, 1, 0);
            return bullet;
        }
    }
}
