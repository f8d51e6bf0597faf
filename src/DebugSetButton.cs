/*
 * Forwards a button press to the persistent MainManager's DebugSetting unlock routine.
 */
using UnityEngine;

namespace HAS
{
    public class DebugSetButton : MonoBehaviour
    {

        public void DebugSet()
        {
            HAS.MainManager.Instance.DebugSetting();
        }
    }
}
