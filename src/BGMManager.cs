/*
 * Keeps the title and result AudioSources, found among its children in Awake, in static fields so
 * any script can play them. StartBGM stops both tracks before playing the one given. Setting
 * FeadOut makes Update lower the playing tracks to silence and then clear the flag.
 */
using System.Collections;
using UnityEngine;

namespace HAS
{
    public class BGMManager : MonoBehaviour
    {
        //trueで再生中のBGMをフェードアウトする
        public static bool FeadOut;
        //リザルトBGM
        public static AudioSource Result;
        //タイトルBGM
        static AudioSource Title;

        void Awake()
        {
            Title = transform.Find("Title").GetComponent<AudioSource>();
            Result = transform.Find("Result").GetComponent<AudioSource>();
        }

        IEnumerator TitleBGMStart()
        {
            yield return new WaitForSeconds(0.5f);
            StartBGM(Title);
        }

        public static void StartBGM(AudioSource BGM)
        {
            StopAllBGM();
            // A fade leaves volume at zero or below, so it is set back to 1 before playing.
            BGM.volume = 1;
            BGM.Play();
        }

        public static void StopAllBGM()
        {
            Title.Stop();
            Result.Stop();
        }

        void Update()
        {
            if (FeadOut)
            {
                //1秒で無音にして止める
                foreach (AudioSource BGM in new AudioSource[] { Title, Result })
                {
                    if (BGM.isPlaying)
                    {
                        // Unscaled time keeps the fade at one second from full volume even when
                        // timeScale is 3 or 0.
                        BGM.volume -= Time.unscaledDeltaTime;
                        if (BGM.volume > 0)
                        {
                            // Returning here keeps FeadOut set and leaves Result untouched while
                            // Title still has volume.
                            return;
                        }
                        BGM.Stop();
                    }
                }
                FeadOut = false;
            }
        }
    }
}
