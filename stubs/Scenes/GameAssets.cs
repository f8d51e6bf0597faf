// Stand-in for the game's Unity assets: the scenes Menu, InGame and InGameTutorial and the Resources prefabs,
// built in code with just the names, tags, components and button wiring that the scripts look up. Every other
// Resources path loads as a blank placeholder (missing art).
using System;
using HAS;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class GameAssets
{
    public static void Register()
    {
        Store.Clear();
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("InGame", () => InGame(false));
        Engine.RegisterScene("InGameTutorial", () => InGame(true));

        Engine.RegisterPrefab("Bullet/Bullet1", () => Obj("Bullet1", null, typeof(SpriteRenderer), typeof(Bullet1)).Tagged("Bullet"));
        Engine.RegisterPrefab("Bullet/CircleBomb", () => Obj("CircleBomb", null, typeof(SpriteRenderer), typeof(CircleBomb)).Tagged("ElaseEffect"));
        Engine.RegisterPrefab("Bullet/BitCiecle", () => Obj("BitCiecle", null, typeof(SpriteRenderer), typeof(BitCiecleEffect)));
        Engine.RegisterPrefab("Bullet/LaserPoint", () => Obj("LaserPoint", null, typeof(SpriteRenderer), typeof(LaserPoint)).Tagged("LaserPoint"));
        Engine.RegisterPrefab("Effect/CiecleEffect(Nomal)", () => Obj("CiecleEffect(Nomal)", null, typeof(SpriteRenderer), typeof(CiecleEffect1)));
        Engine.RegisterPrefab("Etc/TutorialPopObject", () =>
        {
            GameObject pop = Obj("TutorialPopObject", null, typeof(TutorialPopMessage));
            Transform canvas = Obj("TutorialPopCanvas", pop.transform).transform;
            Obj("TutorialPopText", Obj("TutorialPopBackGround", canvas).transform, typeof(Text));
            return pop;
        });
        Engine.RegisterPrefab("Etc/ScoreCanvas", () =>
        {
            GameObject canvas = Obj("ScoreCanvas", null, typeof(ScorePreview));
            Obj("NowScoreText", canvas.transform, typeof(Text));
            Obj("HighScoreText", canvas.transform, typeof(Text));
            return canvas;
        });
        Engine.RegisterPrefab("Etc/ScorePop", () => Obj("ScorePop", null, typeof(Text), typeof(ScorePop)));
        Engine.RegisterPrefab("Etc/SpeedUpButtonCanvas", () =>
        {
            GameObject canvas = Obj("SpeedUpButtonCanvas", null, typeof(SpeedUpButton));
            Btn("SpeedUpButton", canvas.transform, canvas.GetComponent<SpeedUpButton>().SpeedUpPush);
            return canvas;
        });
        Engine.RegisterPrefab("Etc/QuickSlashButtonCanvas", () =>
        {
            GameObject canvas = Obj("QuickSlashButtonCanvas", null, typeof(QuickSlashButton));
            Btn("QuickSlashButton", canvas.transform, canvas.GetComponent<QuickSlashButton>().QuickSlashPush);
            return canvas;
        });
        Engine.RegisterPrefab("MenuButton/TitleButton", () =>
        {
            GameObject button = Obj("TitleButton", null, typeof(OneTapButton));
            Btn(button, button.GetComponent<OneTapButton>().TitleButton);
            Obj("TitleButtonText", button.transform, typeof(Text), typeof(TitleTextEffect));
            return button;
        });
        Engine.RegisterPrefab("MenuButton/ResultButtonObject", () =>
        {
            GameObject result = Obj("ResultButtonObject", null);
            Btn("RetryButton", result.transform, () => MainManager.Instance.GameRetry());
            Btn("BackButton", result.transform, () => MainManager.Instance.GameBack());
            return result;
        });
    }

    static void Menu()
    {
        Obj("GameManager", null, typeof(MainManager));
        Managers();
        Obj("MenuManager", null, typeof(MenuManager));
        Obj("HighScoreInt", null, typeof(Text));
        Obj("PlayerNameText(Title)", null, typeof(Text));
        Obj("VersionText", null, typeof(Text));
        Obj("TitleText", null, typeof(Text), typeof(TitleTextEffect));
        Obj("Ren(Menu)", null, typeof(Animator));

        Transform side = Obj("SideMenu", null).transform;
        Wire<GameStartButton>("GameStartButton", side, c => c.GameStartButtonPush);
        Btn("TutorialButton", side, () => MainManager.Instance.TutorialSceneLoad());
        Wire<OptionButton>("OptionButton", side, c => c.ButtonPush);
        Wire<DebugSetButton>("DebugSetButton", side, c => c.DebugSet);
        Obj("OptionMenuObject", null).At(50, 50);

        Transform language = Obj("LanguageObject", null).At(50, 50).transform;
        Wire<LanguageButton>("JapaneseButton", language, c => { c.SetLanguage = 1; return c.LanguageSelect; });
        Wire<LanguageButton>("EnglishButton", language, c => { c.SetLanguage = 2; return c.LanguageSelect; });

        Transform keyBord = Obj("NameKeyBord", null).At(50, 50).transform;
        Obj("NameInputText", keyBord, typeof(Text), typeof(NameInput)).GetComponent<NameInput>().InputName = "";
        foreach (char key in "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789.")
        {
            Wire<KeyBordButton>("Key" + key, keyBord, c => { c.SetKey = key.ToString(); return c.KeyInput; });
        }
        Wire<KeyBordButton>("BackSpaceKey", keyBord, c => c.KeyBackSpace);
        Wire<KeyBordButton>("EnterKey", keyBord, c => c.KeyEnter);

        GameObject shop = Obj("ShopObject", null, typeof(InShopButton), typeof(PurchaseScript), typeof(ShopMenu));
        InShopButton inShop = shop.GetComponent<InShopButton>();
        PurchaseScript purchase = shop.GetComponent<PurchaseScript>();
        Btn("SpeedUpBuyButton", shop.transform, () => { inShop.SpeedUpBuy(); Store.Buy(purchase, "SpeedUp"); });
        Btn("QuickSlashBuyButton", shop.transform, () => { inShop.QuickSlashBuy(); Store.Buy(purchase, "QuickSlash"); });
        Obj("SpeedUpText", shop.transform, typeof(Text));
        Obj("QuickSlashText", shop.transform, typeof(Text));
        Btn("ShopCloseButton", shop.transform, inShop.ShopClosed);
        Btn("RestoreButton", shop.transform, inShop.RestoreButton);
        Obj("ButtonFalser", null).At(50, 50);
        Btn("BulletColorButton99", null, null).GetComponent<Button>().interactable = false;
    }

    static void InGame(bool tutorial)
    {
        Managers();
        Obj("ObjectPool", null, typeof(ObjectPool));

        GameObject ren = Obj("Ren", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Animator), typeof(Ren)).At(0, -1.5f).Tagged("Player");
        // スラッシュ時のジャンプが止まる程度の空気抵抗
        ren.GetComponent<Rigidbody2D>().drag = 5;
        Obj("RenHitBox", ren.transform, typeof(BoxCollider2D), typeof(SpriteRenderer)).GetComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
        Obj("EffectPoint", ren.transform);
        Obj("SlashParticle", null);
        Obj("GrazeParticle", null, typeof(ParticleSystem));

        BulletEmitter emitter = Obj("BulletEmitter1", null, typeof(SpriteRenderer), typeof(BulletEmitter)).At(0, 3).Tagged("BulletEmitter").GetComponent<BulletEmitter>();
        emitter.TotalAttackPattern = 45;
        emitter.Tutorial = tutorial;
        for (int i = 1; i <= 5; i++)
        {
            Obj("SP" + i, null).At(0, 3);
        }

        Transform ui = Obj("UI", null).transform;
        Obj("BombIcon1", ui, typeof(SpriteRenderer));
        Obj("BombIcon2", ui, typeof(SpriteRenderer));
        Obj("BombIcon3", ui, typeof(SpriteRenderer));
        Obj("BombGage", ui, typeof(Slider));
        Transform recast = Obj("BombRecastGage", ui, typeof(RectTransform), typeof(Slider)).transform;
        Obj("BRBackground", recast, typeof(Image)).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        Obj("BRFill", recast, typeof(Image)).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        Obj("TimeCountIntText", ui, typeof(Text));
        Obj("BulletLvIntText", ui, typeof(Text));

        // 斬撃数はスラッシュ時に現れる
        GameObject counter = Obj("SlashCounter", null, typeof(RectTransform), typeof(Text), typeof(Outline));
        counter.GetComponent<Text>().color = new Color(1, 1, 1, 0);
        counter.GetComponent<Outline>().effectColor = new Color(0, 0, 0, 0);
        Obj("BattleUnderGround", null, typeof(SpriteRenderer));
        Obj("BackGroundImage", null, typeof(Image));

        Transform pad = Obj("GamePad", null).transform;
        Ren player = ren.GetComponent<Ren>();
        foreach (GameObject button in new[]
        {
            Btn("LeftButton", pad, null),
            Btn("RightButton", pad, null),
            Btn("WaitButton", pad, null),
            Btn("BombButton", pad, player.KeyZ),
            Btn("SlashButton", pad, player.GameEnd)
        })
        {
            button.GetComponent<Button>().interactable = !tutorial;
        }

        GameObject start = Btn("BattleStartButton", null, () => MainManager.Instance.BattleStartSet());
        start.GetComponent<Button>().onClick.AddListener(() => start.SetActive(false));

        GameObject debug = Obj("DebugCanvas", null, typeof(DebugCanvas));
        Obj("TimeScaleMonitor", debug.transform, typeof(Text));
        Obj("ScoreMonitor", debug.transform, typeof(Text));
        Obj("KeyBordInput", null, typeof(KeyBordInput));
    }

    // 効果音とBGM：フィールドと同じ名前の子の AudioSource
    static void Managers()
    {
        GameObject sound = Obj("SoundEffectManager", null, typeof(SoundEffectManager));
        foreach (var field in typeof(SoundEffectManager).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
        {
            Obj(field.Name, sound.transform, typeof(AudioSource));
        }
        GameObject bgm = Obj("BGMManager", null, typeof(BGMManager));
        Obj("Title", bgm.transform, typeof(AudioSource)).GetComponent<AudioSource>().loop = true;
        Obj("Result", bgm.transform, typeof(AudioSource)).GetComponent<AudioSource>().loop = true;
    }

    static GameObject Obj(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null)
        {
            // 子は親と同じ位置から
            go.transform.SetParent(parent);
            go.transform.position = parent.position;
        }
        return go;
    }

    static GameObject At(this GameObject go, float x, float y)
    {
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Tagged(this GameObject go, string tag)
    {
        go.tag = tag;
        return go;
    }

    static GameObject Btn(string name, Transform parent, UnityAction click) => Btn(Obj(name, parent), click);

    static GameObject Btn(GameObject go, UnityAction click)
    {
        Button button = go.AddComponent<Button>();
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return go;
    }

    // スクリプト T を持つボタンを作り、T のメソッドに繋ぐ
    static GameObject Wire<T>(string name, Transform parent, Func<T, UnityAction> click) where T : Component
    {
        GameObject go = Obj(name, parent, typeof(T));
        return Btn(go, click(go.GetComponent<T>()));
    }
}
