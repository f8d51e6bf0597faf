/*
 * Menu-scene tests. Each boots either as a first-run player (Boot(null)) or as the saved player
 * REN, then checks what the menu shows and saves. The areas covered are saved settings, the title
 * tap, the name keyboard, the language window, the option press counter, the shop, the debug keys
 * and the start into InGame. A window counts as open when it sits at the origin and as closed when
 * its x is 50.
 */
using HAS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace HAS.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void Boot_ShowsSavedSettingsAndFirstRunWindows()
        {
            // These prefs are written before Boot, so the menu reads them while it starts.
            PlayerPrefs.SetInt("HighScore", 1234);
            PlayerPrefs.SetInt("RankingDisabled", 1);
            PlayerPrefs.SetInt("SpeedUpButtonEnabled", 1);
            PlayerPrefs.SetInt("QuickSlashButtonEnabled", 1);
            Boot(null);

            // The high score is padded to ten digits: 1234 becomes "0000001234".
            Assert.Equal("0000001234", TextOf("HighScoreInt"));
            // With no saved name, the title shows the "Null" default.
            Assert.Equal("PLAYER.NAME\nNull", TextOf("PlayerNameText(Title)"));
            Assert.Equal("NoRanking", TextOf("VersionText"));
            // On a first run, both the name keyboard and the language window are open at the
            // origin.
            Assert.Equal(new Vector3(0, 0, 0), PositionOf("NameKeyBord"));
            Assert.Equal(new Vector3(0, 0, 0), PositionOf("LanguageObject"));
            // With both items bought, both shop entries are gone and the sold-out marker appears.
            Assert.Null(Find("SpeedUpBuyButton"));
            Assert.Null(Find("QuickSlashText"));
            Assert.NotNull(Find("SoldOutObject(Clone)"));
            // The title button appears only after about a second.
            Assert.Null(Find("TitleButton(Clone)"));
            Wait(1f);
            Assert.NotNull(Find("TitleButton(Clone)"));
            Assert.True(Playing("Title"));
        }

        [Fact]
        public void Boot_NamedPlayerGetsNoWindowsAndShopInHisLanguage()
        {
            PlayerPrefs.SetInt("SpeedUpButtonEnabled", 1);
            Boot();

            Assert.Equal("PLAYER.NAME\nREN", TextOf("PlayerNameText(Title)"));
            // A returning player gets neither window; both sit at x 50.
            Assert.Equal(50f, PositionOf("NameKeyBord").x);
            Assert.Equal(50f, PositionOf("LanguageObject").x);
            // With only speed-up bought, its text is removed. The QuickSlash offer stays, in
            // English for the language Boot saved.
            Assert.Null(Find("SpeedUpText"));
            Assert.StartsWith("Activate QuickSlash.", TextOf("QuickSlashText"));
            Assert.Null(Find("SoldOutObject(Clone)"));
        }

        [Fact]
        public void TitleTap_FadesTitleAndSlidesSideMenuIn()
        {
            Boot();
            // The side menu waits at x 7 until the title is tapped.
            Assert.Equal(7f, PositionOf("SideMenu").x);
            Wait(1.1f);
            // Both clicks must succeed, because Click asserts. The title button therefore still
            // exists right after the first tap, and a second tap must not break the fade.
            Click("TitleButton(Clone)");
            Click("TitleButton(Clone)");
            Wait(1f);

            Assert.Null(Find("TitleText"));
            Assert.Null(Find("TitleButton(Clone)"));
            Assert.Equal(new Vector3(0, 0, 0), PositionOf("SideMenu"));
        }

        [Fact]
        public void NameEntry_SavesNameUpdatesTitleAndClosesKeyboard()
        {
            Boot(null);
            // Ten letters are typed but only nine are kept, so names stop at nine characters.
            foreach (char key in "ABCDEFGHIJ")
            {
                Click("Key" + key);
            }
            Assert.Equal("ABCDEFGHI", TextOf("NameInputText"));
            // BackSpace drops the last letter, leaving ABCDEFGH, which Enter saves and shows on
            // the title.
            Click("BackSpaceKey");
            Click("EnterKey");

            Assert.Equal("ABCDEFGH", PlayerPrefs.GetString("UserName", "Null"));
            Assert.Equal("PLAYER.NAME\nABCDEFGH", TextOf("PlayerNameText(Title)"));
            // After 3 s the keyboard has moved away and, on a first run, the tutorial window
            // follows.
            Wait(3f);
            Assert.Equal(50f, PositionOf("NameKeyBord").x);
            Assert.NotNull(Find("TutorialWindowObject"));
        }

        [Fact]
        public void NameEntry_EmptyNameIsRefusedAndILILIneedsFiftyPresses()
        {
            Boot(null);
            // An empty name is refused with the ButtonNo sound and nothing is saved.
            Click("EnterKey");
            Assert.True(Playing("ButtonNo"));
            Assert.Equal("Null", PlayerPrefs.GetString("UserName", "Null"));

            // For this name, fifty Enter presses save nothing and the fifty-first saves it.
            foreach (char key in "ILILI.ILI")
            {
                Click("Key" + key);
            }
            for (int i = 0; i < 50; i++)
            {
                Click("EnterKey");
            }
            Assert.Equal("Null", PlayerPrefs.GetString("UserName", "Null"));
            Click("EnterKey");
            Assert.Equal("ILILI.ILI", PlayerPrefs.GetString("UserName", "Null"));
        }

        [Fact]
        public void Language_ButtonSetsSavesTranslatesShopAndCloses()
        {
            Boot(null);
            Click("JapaneseButton");

            // The button sets the language both in MainManager and in PlayerPrefs, translates the
            // shop text with a font size of 22 and closes the window.
            Assert.Equal(1, MainManager.Language);
            Assert.Equal(1, PlayerPrefs.GetInt("Language", 0));
            Assert.StartsWith("\nスピードアップ有効化", TextOf("SpeedUpText"));
            Assert.Equal(22, Find("QuickSlashText").GetComponent<Text>().fontSize);
            Assert.Equal(50f, PositionOf("LanguageObject").x);
        }

        [Fact]
        public void Options_OpensWindowAndFiftyPushesSwitchRankingOffAndOn()
        {
            Boot();
            Click("OptionButton");
            // The first press opens the options window at the origin.
            Assert.Equal(new Vector3(0, 0, 0), PositionOf("OptionMenuObject"));
            // Forty-eight more presses make forty-nine in all, one short of switching ranking off.
            for (int i = 2; i < 50; i++)
            {
                Click("OptionButton");
            }
            Assert.Equal(0, MainManager.RankingDisabled);

            // The fiftieth press turns ranking off, shows NoRankingMode and saves RankingDisabled
            // as 1. Fifty more presses turn it back on.
            Click("OptionButton");
            Assert.Equal("NoRankingMode", TextOf("VersionText"));
            Assert.Equal(1, PlayerPrefs.GetInt("RankingDisabled", 0));
            for (int i = 0; i < 50; i++)
            {
                Click("OptionButton");
            }
            Assert.Equal("RankingEnabled", TextOf("VersionText"));
            Assert.Equal(0, PlayerPrefs.GetInt("RankingDisabled", 1));
        }

        [Fact]
        public void Options_PushesAfterThirtySecondsStartANewCount()
        {
            // A press made 31 s earlier no longer counts: the one before the wait plus forty-nine
            // later ones still leave ranking on, and one more turns it off.
            Boot();
            Click("OptionButton");
            Wait(31f);
            for (int i = 0; i < 49; i++)
            {
                Click("OptionButton");
            }
            Assert.Equal(0, MainManager.RankingDisabled);
            Click("OptionButton");
            Assert.Equal(1, MainManager.RankingDisabled);
        }

        [Fact]
        public void Shop_UnpaidPurchaseFreesTheScreenWithNothingBought()
        {
            Boot();
            // While a purchase is running, ButtonFalser covers the screen at the origin. Unpaid,
            // it moves away after about a second and nothing is enabled.
            Click("SpeedUpBuyButton");
            Assert.Equal(new Vector3(0, 0, 0), PositionOf("ButtonFalser"));
            Wait(1.1f);

            Assert.Equal(50f, PositionOf("ButtonFalser").x);
            Assert.Equal(0, MainManager.Instance.SpeedUpButtonEnabled);
            Assert.NotNull(Find("SpeedUpBuyButton"));
            Click("ShopCloseButton");
            Assert.Equal(50f, PositionOf("ShopObject").x);
        }

        [Fact]
        public void Shop_PaidPurchasesEnableItemsUnlockColourAndSellOut()
        {
            Boot();
            // Store.MarkPaid makes the next speed-up purchase succeed. Buying speed-up also
            // unlocks the random colour button, and the sold-out marker appears only once both
            // items are bought.
            Store.MarkPaid("SpeedUp");
            Click("SpeedUpBuyButton");
            Wait(1.1f);

            Assert.Equal(1, PlayerPrefs.GetInt("SpeedUpButtonEnabled", 0));
            Assert.Equal(1, PlayerPrefs.GetInt("RondomColorUnlock", 0));
            Assert.True(Find("BulletColorButton99").GetComponent<Button>().interactable);
            Assert.Null(Find("SpeedUpBuyButton"));
            Assert.Equal(50f, PositionOf("ButtonFalser").x);
            Assert.Null(Find("SoldOutObject(Clone)"));

            Store.MarkPaid("QuickSlash");
            Click("QuickSlashBuyButton");
            Wait(1.1f);
            Assert.Equal(1, MainManager.Instance.QuickSlashButtonEnabled);
            Assert.Null(Find("QuickSlashBuyButton"));
            Assert.NotNull(Find("SoldOutObject(Clone)"));
        }

        [Fact]
        public void StartGame_LoadsInGameAfterTheSlashEffectOnlyOnce()
        {
            Boot();
            // A double tap must still create only one loading window. Scanning the "Untagged"
            // objects counts every LoadingWindow clone.
            Click("GameStartButton");
            Click("GameStartButton");
            Wait(0.5f);
            Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "LoadingWindow(Clone)");
            Assert.True(Playing("KatanaSE4"));
            Wait(1.9f);

            Assert.Null(Find("GameStartButton"));
            Assert.NotNull(Find("BattleStartButton"));
            // After the load, MainManager.Instance is the component on the InGame GameManager
            // object.
            Assert.Same(MainManager.Instance, Find("GameManager").GetComponent<MainManager>());
        }

        [Fact]
        public void Debug_SetButtonUnlocksAllAndKeysWorkOnlyInNoRankingMode()
        {
            Boot();
            // While ranking is on, keys 9 and 0 change nothing.
            Engine.Press("9");
            Engine.Press("0");
            Wait(0.02f);
            Assert.Equal(1, PlayerPrefs.GetInt("MaxBulletLv", 1));
            Assert.Equal("REN", PlayerPrefs.GetString("UserName", "Null"));

            // The debug button raises MaxBulletLv to 50 and sets every bought item.
            Click("DebugSetButton");
            Assert.Equal(50, PlayerPrefs.GetInt("MaxBulletLv", 1));
            Assert.Equal(1, PlayerPrefs.GetInt("SpeedUpButtonEnabled", 0));
            Assert.Equal(1, PlayerPrefs.GetInt("QuickSlashButtonEnabled", 0));
            Assert.Equal(1, PlayerPrefs.GetInt("RondomColorUnlock", 0));

            // With ranking off, key 0 resets MaxBulletLv to 1 and deletes the saved name, and key
            // 9 sets MaxBulletLv to 50 again. Each key is released before the next press so that
            // the press starts anew.
            MainManager.RankingDisabled = 1;
            Engine.Release("0");
            Engine.Press("0");
            Wait(0.02f);
            Assert.Equal(1, PlayerPrefs.GetInt("MaxBulletLv", 1));
            Assert.Equal("Null", PlayerPrefs.GetString("UserName", "Null"));
            Engine.Release("9");
            Engine.Press("9");
            Wait(0.02f);
            Assert.Equal(50, PlayerPrefs.GetInt("MaxBulletLv", 1));
        }
    }
}
