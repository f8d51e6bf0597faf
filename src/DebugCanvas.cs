/*
 * Writes a live debug readout each frame into the "TimeScaleMonitor" text: the time scale, several
 * flags and counters read from the Ren component, and MainManager.BulletCount.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class DebugCanvas : MonoBehaviour
    {
        Text TimeScaleFloat;
        Ren ren;
        // Start is called before the first frame update
        void Start()
        {
            // Both lookups happen once, so the named objects must exist when Start runs.
            TimeScaleFloat = GameObject.Find("TimeScaleMonitor").GetComponent<Text>();
            ren = GameObject.Find("Ren").GetComponent<Ren>();
        }

        // Update is called once per frame
        void Update()
        {
            // The "SlashCount" label shows ren.HitCount.
            TimeScaleFloat.text = "TimeScale = " + Time.timeScale +
                                  "\nMoving = " + ren.Moving +
                                  "\nGameStart = " + ren.GameStart +
                                  "\nSlashCount = " + ren.HitCount +
                                  "\nBulletCount = " + MainManager.BulletCount;
        }
    }
}
