/*
 * Runs the tutorial from the menu and checks that the emitter is in tutorial mode. Four popups
 * must then appear in a fixed order, each enabling the button it teaches, and each button stays
 * disabled until its popup shows.
 */
using HAS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace HAS.Tests
{
    public class TutorialTests : GameTest
    {
        [Fact]
        public void Tutorial_FourMessagesInOrderEachUnlockingItsButton()
        {
            Boot();
            Click("TutorialButton");
            Wait(2.4f);
            // The tutorial start sets the emitter's Tutorial flag.
            Assert.True(Find("BulletEmitter1").GetComponent<BulletEmitter>().Tutorial);
            Click("BattleStartButton");
            Engine.Press("5");

            string[] messages = { "Left & Right", "Hold down", "Press the (B)", "Press the[Slash]" };
            string[] buttons = { "RightButton", "WaitButton", "BombButton", "SlashButton" };
            for (int i = 0; i < 4; i++)
            {
                Assert.False(Find(buttons[i]).GetComponent<Button>().interactable);
                // Each popup must appear within 6 s and close within 5 s before the next step
                // begins.
                WaitUntil(() => Find("TutorialPopObject") != null, 6f);
                Assert.StartsWith(messages[i], TextOf("TutorialPopText"));
                Assert.True(Find(buttons[i]).GetComponent<Button>().interactable);
                WaitUntil(() => Find("TutorialPopObject") == null, 5f);
            }
            // Bullets were fired during the tutorial.
            Assert.True(MainManager.BulletCount > 0);
        }
    }
}
