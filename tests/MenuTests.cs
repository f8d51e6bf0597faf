using HAS;
using UnityEngine;
using Xunit;

namespace HAS.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void Boot_ShowsSavedSettingsAndFirstRunWindows()
        {
            PlayerPrefs.SetInt("HighScore", 1234);
            PlayerPrefs.SetInt("RankingDisabled", 1);
            Boot(first: true);

            Assert.Equal("0000001234", TextOf("HighScoreInt"));
            Assert.Equal("PLAYER.NAME\nNull", TextOf("PlayerNameText(Title)"));
            Assert.Equal("NoRanking", TextOf("VersionText"));
            Assert.Equal(0f, PositionOf("NameKeyBord").x);
            Assert.Equal(0f, PositionOf("LanguageObject").x);
            Assert.Null(Find("RestoreButton"));
            Assert.Null(Find("TitleButton(Clone)"));
            Wait(1f);
            Assert.NotNull(Find("TitleButton(Clone)"));
            Assert.True(Playing("Title"));
        }
    }
}
