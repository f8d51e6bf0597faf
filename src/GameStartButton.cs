/*
 * Starts the in-game scene load once per press cycle: the shared ButtonPush1 flag blocks repeat
 * presses until MainManager's ButtonReset clears it just before a scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class GameStartButton : MonoBehaviour
    {
        public void GameStartButtonPush()
        {
            if(!HAS.MainManager.ButtonPush1)
            {
                HAS.MainManager.ButtonPush1 = true;
                GameObject.Find("GameManager")
                .SendMessage("InGameSceneLoad");
            }
        }
    }
}
