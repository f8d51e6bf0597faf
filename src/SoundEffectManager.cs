/*
 * In Awake, takes one AudioSource per static field from the direct child of the same name and
 * stores it statically, so any script can play sounds without a reference. Other scripts play the
 * public fields directly; the private ones are reached only through GrazeSE, PlaySlashSE,
 * RandomSlashSE and Slash. Until Awake has run, every field is null.
 */
using UnityEngine;

namespace HAS
{
    //効果音：フィールドと同じ名前の子オブジェクトの AudioSource を鳴らす
    public class SoundEffectManager : MonoBehaviour
    {
        public static AudioSource ButtonNo;
        public static AudioSource DisableSE1;
        public static AudioSource EnableSE1;
        public static AudioSource KatanaSE4;
        public static AudioSource LaserShotSE;
        public static AudioSource LaserPointSE;
        public static AudioSource BombSE;
        public static AudioSource BombAddSE;
        public static AudioSource CutInSE;
        public static AudioSource NoutouSE;
        public static AudioSource HeavyShotSE;
        public static AudioSource NomalShotSE;
        static AudioSource GrazeSound;
        static AudioSource SlashSound;
        static AudioSource KatanaSE1;
        static AudioSource KatanaSE2;
        static AudioSource KatanaSE3;

        void Awake()
        {
            ButtonNo = SE("ButtonNo");
            DisableSE1 = SE("DisableSE1");
            EnableSE1 = SE("EnableSE1");
            KatanaSE4 = SE("KatanaSE4");
            LaserShotSE = SE("LaserShotSE");
            LaserPointSE = SE("LaserPointSE");
            BombSE = SE("BombSE");
            BombAddSE = SE("BombAddSE");
            CutInSE = SE("CutInSE");
            NoutouSE = SE("NoutouSE");
            HeavyShotSE = SE("HeavyShotSE");
            NomalShotSE = SE("NomalShotSE");
            GrazeSound = SE("GrazeSound");
            SlashSound = SE("SlashSound");
            KatanaSE1 = SE("KatanaSE1");
            KatanaSE2 = SE("KatanaSE2");
            KatanaSE3 = SE("KatanaSE3");
        }

        AudioSource SE(string name)
        {
            // A missing child makes transform.Find return null and this call throw
            // NullReferenceException. That stops Awake before the remaining fields are set.
            return transform.Find(name).GetComponent<AudioSource>();
        }

        //かすり音
        public static void GrazeSE()
        {
            GrazeSound.Play();
        }

        //斬撃音
        public static void PlaySlashSE()
        {
            SlashSound.Play();
        }

        //刀の音を三つからランダムに
        public static void RandomSlashSE()
        {
            // The upper bound is exclusive, so 0, 1 and 2 each come up about a third of the time.
            int rand = Random.Range(0, 3);
            if (rand == 0)
            {
                KatanaSE1.Play();
            }
            else if (rand == 1)
            {
                KatanaSE2.Play();
            }
            else
            {
                KatanaSE3.Play();
            }
        }

        //演出の斬撃（SendMessage）
        void Slash()
        {
            // Layers KatanaSE4 over one of the three random katana sounds.
            RandomSlashSE();
            KatanaSE4.Play();
        }
    }
}
