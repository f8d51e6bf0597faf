/*
 * Persistent singleton that carries game settings, unlock flags and per-scene counters, loading
 * them from PlayerPrefs and writing changes back. Awake keeps the first instance across scene
 * loads and reads display and sound settings; Start reads purchase, level, name and ranking
 * settings. Scene changes run through coroutines that play an effect, wait about two seconds,
 * clear the ButtonPush guards and load InGame, InGameTutorial or Menu. While RankingDisabled is 1,
 * number keys trigger the debug unlock, delete all saved data or end the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace HAS
{
    /// <summary>
    /// SpeedUpButtonEnabled, QuickSlashButtonEnabled and UserName are instance fields reached
    /// through Instance; the rest are static.
    /// </summary>
    [System.Serializable]
    public class MainManager : MonoBehaviour

    {
        //スピードアップ購入可否
        public int SpeedUpButtonEnabled;
        //スラッシュ自動購入可否
        public int QuickSlashButtonEnabled;
        //最大装弾数
        public static int BulletMax = 1500;
        //弾丸色
        public static int BulletColor;
        //装弾数
        public static int BulletCount;
        //レインボーカラー解放可否
        public static int RandomColorUnlock;
        //最大レベル
        public static int MaxBulletLv;
        //現在レベル
        public static int SetBulletLv;
        //使用言語設定
        public static int Language;
        //BGM音量
        public static float BGMvolume;
        //SE音量
        public static float SEvolume;
        //火花エフェクト描画
        public static int LowEffect;
        //弾丸SE最大同時再生数
        public static int LowSound;
        //プレイヤーの名前
        public string UserName;
        //HowToPlay表示
        public static int TutorialCount;
        //チュートリアルモード
        public static bool TutorialMode;
        //ボタン多重タップ防止
        public static bool ButtonPush1;
        //スコア多重送信防止
        public static bool ButtonPush2;
        /// <summary>
        /// ButtonPush3 and ButtonPush4 are written only by ButtonReset, which sets them false.
        /// </summary>
        public static bool ButtonPush3;
        public static bool ButtonPush4;
        /// <summary>
        /// Set by KeyBordButton when a name is submitted, it blocks further key input until
        /// ButtonReset.
        /// </summary>
        public static bool ButtonPush5;
        //ランキングスキップ設定
        public static int RankingDisabled;

        //シーン生成時にシングルトンを呼ぶ
        public static MainManager MM{ get; private set;}
        /// <summary>
        /// Assigned in Awake by the first MainManager to wake; later duplicates destroy themselves,
        /// so Instance keeps pointing at that first object.
        /// </summary>
        public static MainManager Instance { get; private set; }

        void Awake()
        {
            //シングルトンコード
            if(Instance != null)
            {
                // A second MainManager destroys its whole GameObject and returns before it can
                // overwrite Instance or reload settings.
                Destroy(gameObject);
                return;
            }

            Instance = this;

            // Keeps this object, and the coroutines it runs, alive through the LoadScene calls
            // below.
            DontDestroyOnLoad(gameObject);

            //FPSを60に固定
            Application.targetFrameRate = 60;

            //保存した数値をローカルの静的に取り込む
            BulletColor = PlayerPrefs.GetInt("BulletColor", 0);
            // Defaults apply when a key was never saved: Language reads 0, which MenuManager
            // treats as needing the language chooser, and both volumes read -10.
            Language = PlayerPrefs.GetInt("Language", 0);
            BGMvolume = PlayerPrefs.GetFloat("BGMvolume", -10);
            SEvolume = PlayerPrefs.GetFloat("SEvolume", -10);
            LowEffect = PlayerPrefs.GetInt("LowEffect", 0);
            LowSound = PlayerPrefs.GetInt("LowSound", 0);
            // This key is spelled RondomColorUnlock at every read and write, so all of them must
            // keep that exact string.
            RandomColorUnlock = PlayerPrefs.GetInt("RondomColorUnlock", 0);
        }

        void Start()
        {
            //保存した数値をインスペクターに取り込む
            SpeedUpButtonEnabled = PlayerPrefs.GetInt("SpeedUpButtonEnabled", 0);
            QuickSlashButtonEnabled = PlayerPrefs.GetInt("QuickSlashButtonEnabled", 0);
            //現在の装弾数を0に設定
            BulletCount = 0;
            //集弾レベル設定
            MaxBulletLv = PlayerPrefs.GetInt("MaxBulletLv", 1);
            // Both bullet levels default to 1; the UserName default string Null is what
            // MenuManager checks to open the name keyboard.
            SetBulletLv = PlayerPrefs.GetInt("SetBulletLv", 1);
            //プレイヤー名
            UserName = PlayerPrefs.GetString("UserName", "Null");
            //HowToPlay表示設定
            TutorialCount = PlayerPrefs.GetInt("TutorialCount", 0);
            //ランキング接続設定
            RankingDisabled = PlayerPrefs.GetInt("RankingDisabled", 0);
            // The same flag enables the number-key shortcuts in Update; OptionButton toggles it
            // later.
            if(RankingDisabled == 1)
            {
                GameObject.Find("VersionText").GetComponent<Text>().text = "NoRanking";
            }

            //不要機能削除
            GameObject RestartButton
            = GameObject.Find("RestoreButton");
            Destroy(RestartButton);
        }

        //スラッシュコード
        public void BattleStartSet()
        {
            //背景をフェードアウト
            StartCoroutine("BackGroundFadeOut");
            //弾丸生成スクリプトを開始する
            GameObject.FindWithTag("BulletEmitter").SendMessage("BattleStart");
            //キャラクター生成スクリプトを開始する
            GameObject.Find("Ren").SendMessage("BattleStart");
            //デモ用背景オブジェクト配列に背景オブジェクトを取得
            GameObject[] BGO_array
            = GameObject.FindGameObjectsWithTag("BackGroundObject");

            //デモ用背景オブジェクトの色を薄める
            foreach(GameObject BGO in BGO_array)
            {
                // ColorDown goes to every object tagged BackGroundObject; BackGroundColorIn later
                // sends ColorUp to reverse it.
                BGO.SendMessage("ColorDown");
            }
        }

        //デバッグ設定
        public void DebugSetting()
        {
            // Writes both PlayerPrefs and the static fields, so the change applies now and, after
            // Save below, on later launches.
            PlayerPrefs.SetInt("MaxBulletLv", 50);
            PlayerPrefs.SetInt("SetBulletLv", 50);
            MaxBulletLv = 50;
            SetBulletLv = 50;

            RandomColorUnlock = 1;
            PlayerPrefs.SetInt("RondomColorUnlock", 1);

            //スピードアップ有効化
            Instance.SpeedUpButtonEnabled = 1;
            // MenuManager and PurchaseScript hide a shop item's button when its flag reads 1.
            PlayerPrefs.SetInt("SpeedUpButtonEnabled", 1);
            if(RandomColorUnlock == 0)
            {
                RandomColorUnlock = 1;
                PlayerPrefs.SetInt("RondomColorUnlock", 1);
            }

            //クイックスラッシュ有効化
            Instance.QuickSlashButtonEnabled = 1;
            PlayerPrefs.SetInt("QuickSlashButtonEnabled", 1);
            if(RandomColorUnlock == 0)
            {
                RandomColorUnlock = 1;
                PlayerPrefs.SetInt("RondomColorUnlock", 1);
            }

            PlayerPrefs.Save();
        }

        void Update()
        {

            // Each shortcut needs RankingDisabled 1: key 9 runs DebugSetting, 0 deletes every
            // saved key while leaving the already loaded static values as they are, and 1 sends
            // GameEnd to the object tagged Player.
            if(Input.GetKeyDown("9") && RankingDisabled == 1)
            {
                //デバッグ
                DebugSetting();
            }

            //デバッグ
            if(Input.GetKeyDown("0") && RankingDisabled == 1)
            {
                //全PlayerPrefsデータを破棄する
                PlayerPrefs.DeleteAll();
            }

            if(Input.GetKeyDown("1") && RankingDisabled == 1)
            {
                //強制終了
                GameObject.FindWithTag("Player")
                .SendMessage("GameEnd");
            }
        }

        //スラッシュ中の背景フェードアウト
        private IEnumerator BackGroundFadeOut()
        {
            //背景SpriteRendererを変数に取得
            SpriteRenderer BUGren 
            = GameObject.Find("BattleUnderGround")
            .GetComponent<SpriteRenderer>();
            //UIのイメージコンポーネントを変数に取得
            Image BGIimage 
            = GameObject.Find("BackGroundImage")
            .GetComponent<Image>();

            //変数ループで50*0.01⇒0.5secかけて
            //背景画像をフェードアウトさせる
            for(int i = 0; i < 50; i++)
            {
                // Each step adds -0.01 to alpha, so from the full opacity BackGroundColorIn
                // restores, 50 steps end at 0.5; each wait spans at least one frame, about 50
                // frames at the 60 fps set in Awake.
                BUGren.color += new Color(0,0,0,-0.01f);
                BGIimage.color += new Color(0,0,0,-0.01f);
                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Static, so it runs without the instance; it restores full opacity on the two backgrounds
        /// and undoes BattleStartSet's ColorDown.
        /// </summary>
        public static void BackGroundColorIn()
        {
            //背景SpriteRendererを変数に取得
            SpriteRenderer ren
            = GameObject.Find("BattleUnderGround")
            .GetComponent<SpriteRenderer>();
            //UIのイメージを変数に取得
            Image BGIimage
            = GameObject.Find("BackGroundImage")
            .GetComponent<Image>();
            //背景画像とオブジェクトの不透明度を
            //視認できるように戻す
            ren.color = new Color(1,1,1,1);
            BGIimage.color = new Color(1,1,1,1);

            //デモ用背景オブジェクト配列に背景オブジェクトを取得
            GameObject[] BGO_array
            = GameObject.FindGameObjectsWithTag("BackGroundObject");

            //デモ用背景オブジェクトの色を元に戻す
            foreach(GameObject BGO in BGO_array)
            {
                BGO.SendMessage("ColorUp");
            }
        }

        //スラッシュボタンが押されたらフェードアウトさせたのち
        //スラッシュ中シーンをロードする
        public void InGameSceneLoad()
        {
            // Coroutines here are started by name string, so renaming IGSL, IGTSL or the others
            // breaks these calls without a compile error.
            StartCoroutine("IGSL");
        }

        //チュートリアルボタンが押されたらフェードアウさせたのち
        //チュートリアル中シーンをロードする
        public void TutorialSceneLoad()
        {
            //BGMフェードアウトコード
            BGMManager.FeadOut=true;
            StartCoroutine("IGTSL");
        }

        //リトライボタンが押されたらローディング後に
        //スラッシュ中シーンをリロードする
        public void GameRetry()
        {
            //多重インスタンス防止コード
            if(!ButtonPush2)
            {
                // ButtonPush2 stays true until RetryCoroutine reaches ButtonReset, so taps during
                // the two-second wait are ignored.
                ButtonPush2 = true;
                StartCoroutine("RetryCoroutine");
            }
        }

        IEnumerator RetryCoroutine()
        {
            BGMManager.FeadOut = true;
            Object.Instantiate(Resources.Load("Effect/WhiteFlash"));
            Object.Instantiate(Resources.Load("Effect/LoadingWindow"));
            SoundEffectManager.EnableSE1.Play();
            //演出待ち
            yield return new WaitForSeconds(2f);

            // LoadScene completes on a later frame, so the reset below still runs first and the
            // new scene sees BulletCount 0 and cleared guards.
            SceneManager.LoadScene("InGame");

            //数値リセットコード
            BulletCount = 0;
            ButtonReset();
        }

        //Manualシーンの戻るボタンが押されたら
        //メニュー画面にローディングして移行する
        public void GameBack()
        {
            //多重インスタンス防止コード
            if(!MainManager.ButtonPush2)
            {
                // Shares ButtonPush2 with GameRetry, so a pending retry also blocks going back and
                // the reverse.
                MainManager.ButtonPush2 = true;
                StartCoroutine("BackCoroutine");
            }
        }

        private IEnumerator BackCoroutine()
        {
            BGMManager.FeadOut = true;
            Object.Instantiate(Resources.Load("Effect/LoadingWindowWhite"));
            SoundEffectManager.DisableSE1.Play();
            //演出待ち
            yield return new WaitForSeconds(2f);
            
            // Leaving this scene marks the how-to-play as seen by storing TutorialCount 1.
            if(TutorialCount != 1)
            {
                TutorialCount = 1;
                PlayerPrefs.SetInt("TutorialCount", 1);
            }
            ButtonReset();
            SceneManager.LoadScene("Menu");
        }

        //スラッシュ時メインループコード
        private IEnumerator IGSL()
        {
            TutorialMode = false;
            // Needs an object named Ren(Menu) with an Animator in the current scene; Slash1 and
            // Slash2 fire 0.3 s apart.
            Animator RenAnim = GameObject.Find("Ren(Menu)").GetComponent<Animator>();
            RenAnim.SetTrigger("Slash1");
            //X字ラインがフェードアウトするまで待機
            yield return new WaitForSeconds(0.3f);
            //斬撃
            RenAnim.SetTrigger("Slash2");
            BGMManager.FeadOut=true;
            Object.Instantiate(Resources.Load("Effect/LoadingWindow"));
            Object.Instantiate(Resources.Load("Effect/WhiteFlash"));
            GameObject.Find("SoundEffectManager").SendMessage("Slash");
            //演出待ち
            yield return new WaitForSeconds(2f);

            //値初期化
            BulletCount = 0;
            // Clears every guard, including the ButtonPush1 set by GameStartButton, before InGame
            // loads.
            ButtonReset();
            SceneManager.LoadScene("InGame");
        }

        //チュートリアル時メインループコード
        private IEnumerator IGTSL()
        {
            // Same sequence as IGSL, but with TutorialMode true and InGameTutorial as the target
            // scene.
            TutorialMode = true;
            Animator RenAnim = GameObject.Find("Ren(Menu)").GetComponent<Animator>();
            RenAnim.SetTrigger("Slash1");
            //X字ラインがフェードアウトするまで待機
            yield return new WaitForSeconds(0.3f);
            //斬撃
            RenAnim.SetTrigger("Slash2");
            BGMManager.FeadOut=true;
            Object.Instantiate(Resources.Load("Effect/LoadingWindow"));
            Object.Instantiate(Resources.Load("Effect/WhiteFlash"));
            GameObject.Find("SoundEffectManager").SendMessage("Slash");
            //演出待ち
            yield return new WaitForSeconds(2f);

            //値初期化
            BulletCount = 0;
            ButtonReset();
            SceneManager.LoadScene("InGameTutorial");
        }

        /// <summary>
        /// Static so every load coroutine can clear all five multi-tap guards in one call.
        /// </summary>
        private static void ButtonReset()
        {
            ButtonPush1 = false;
            ButtonPush2 = false;
            ButtonPush3 = false;
            ButtonPush4 = false;
            ButtonPush5 = false;
            BulletCount = 0;
        }
    }
}
