/*
 * Keeps a process-wide table of named, preloaded sound clips and plays them by name, with handling
 * for clips that are already playing. Constructing a SoundManager creates every Sound from the
 * field initializers and puts them in the static dictionary, so an instance must be built before
 * the static PlayRequestedSound can find anything. Several keys load the same file under numbered
 * names. When the requested clip is busy, PlayRequestedSound walks those numbered copies, plays
 * the first idle one, and lowers its volume the further down the chain it had to go. The static
 * enable flag, shared by every caller, stops playback but not the search.
 */
using System;
using Puppyups;
using Otter;
using System.Collections.Generic;

namespace Puppyups.Utilities
{
    /// <summary>
    /// The Sound objects live in instance fields but are reached only through the static
    /// dictionary, which keeps them referenced after the instance is gone.
    /// </summary>
    public class SoundManager
    {
        /// <summary>
        /// Keys are the field names as strings, leading underscore included. Numbered suffixes on
        /// one base name are the overflow copies that PlayRequestedSound walks through.
        /// </summary>
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();

        /// <summary>
        /// All instances and the static play method share this flag. The SoundIsEnabled property on
        /// any instance reads and writes this same value.
        /// </summary>
        public static bool isSoundEnabled = true;

        /// <summary>
        /// Holds the result of the current lookup. TryGetValue sets it to null when a key is
        /// missing.
        /// </summary>
        static Sound locatedSound;

        /// <summary>
        /// Holds the volume the caller asked for in the current call. Comparing it with exactly 1.0
        /// picks which of the two fade schemes applies.
        /// </summary>
        static float _volume = 0.0f;

        /// <summary>
        /// Each field loads its clip when the instance is constructed. One Sound reports IsPlaying
        /// while busy, so a clip that must overlap itself needs several Sound objects.
        /// </summary>
        Sound _paattention = new Sound("assets/sfx/attention.ogg", looping: false);

        Sound _pabeep = new Sound("assets/sfx/PAbeep.ogg", looping: false);

        Sound _pasmog = new Sound("assets/sfx/smogmonster.ogg", looping: false);

        Sound _patake = new Sound("assets/sfx/takewhat.ogg", looping: false);

        Sound _pawarning = new Sound("assets/sfx/warning.ogg", looping: false);

        Sound _paheyisee = new Sound("assets/sfx/heyiseeyou.ogg", looping: false);

        Sound _paguns = new Sound("assets/sfx/getyourgun.ogg", looping: false);

        Sound _aaaa = new Sound("assets/sfx/Aaaa.ogg", looping: false);

        Sound _aaaa2 = new Sound("assets/sfx/Aaaa2.ogg", looping: false);

        Sound _manhahahaha = new Sound("assets/sfx/manHahahaha.ogg", looping: false);

        Sound _manigotit = new Sound("assets/sfx/manIGotIt.ogg", looping: false);

        Sound _manwhatwas = new Sound("assets/sfx/manWhatWasThat.ogg", looping: false);

        Sound _girlohok = new Sound("assets/sfx/girlOhOk.ogg", looping: false);

        Sound _grapple = new Sound("assets/sfx/grapple1.ogg", looping: false);

        Sound _grapple2 = new Sound("assets/sfx/grapple2.ogg", looping: false);

        Sound _p1aimer = new Sound("assets/sfx/p1Aimer.ogg", looping: false);

        Sound _p2aimer = new Sound("assets/sfx/p2Aimer.ogg", looping: false);

        Sound _ringcollect = new Sound("assets/sfx/RingCollect.ogg", looping: false);

        Sound _pull = new Sound("assets/sfx/pull.ogg", looping: false);

        Sound _pull2 = new Sound("assets/sfx/pull2.ogg", looping: false);

        Sound _dogstun = new Sound("assets/sfx/dogStun.ogg", looping: false);

        Sound _dogstun1 = new Sound("assets/sfx/dogStun1.ogg", looping: false);

        /// <summary>
        /// Unlike the coin and yip groups, the numbered dogstun keys load different files. A
        /// request for a busy _dogstun therefore falls through to _dogstun1, which is a different
        /// clip.
        /// </summary>
        Sound _dogstun2 = new Sound("assets/sfx/dogSTun2.ogg", looping: false);

        Sound _pickup = new Sound("assets/sfx/pickup.ogg", looping: false);

        Sound _death = new Sound("assets/sfx/DEATH.ogg", looping: false);

        /// <summary>
        /// Eight objects share this file: the bare key plus suffixes 1 to 7. Up to eight copies of
        /// this clip can sound at once.
        /// </summary>
        Sound _goldcoin = new Sound("assets/sfx/goldCoin.ogg", looping: false);
        Sound _goldcoin1 = new Sound("assets/sfx/goldCoin.ogg", looping: false);
        Sound _goldcoin2 = new Sound("assets/sfx/goldCoin.ogg", looping: false);
        Sound _goldcoin3 = new Sound("assets/sfx/goldCoin.ogg", looping: false);
        Sound _goldcoin4 = new Sound("assets/sfx/goldCoin.ogg", looping: false);
        Sound _goldcoin5 = new Sound("assets/sfx/goldCoin.ogg", looping: false);
        Sound _goldcoin6 = new Sound("assets/sfx/goldCoin.ogg", looping: false);
        Sound _goldcoin7 = new Sound("assets/sfx/goldCoin.ogg", looping: false);

        Sound _silvercoin = new Sound("assets/sfx/silverCoin.ogg", looping: false);
        Sound _silvercoin1 = new Sound("assets/sfx/silverCoin.ogg", looping: false);
        Sound _silvercoin2 = new Sound("assets/sfx/silverCoin.ogg", looping: false);
        Sound _silvercoin3 = new Sound("assets/sfx/silverCoin.ogg", looping: false);
        Sound _silvercoin4 = new Sound("assets/sfx/silverCoin.ogg", looping: false);
        Sound _silvercoin5 = new Sound("assets/sfx/silverCoin.ogg", looping: false);
        Sound _silvercoin6 = new Sound("assets/sfx/silverCoin.ogg", looping: false);
        Sound _silvercoin7 = new Sound("assets/sfx/silverCoin.ogg", looping: false);

        Sound _platcoin = new Sound("assets/sfx/platCoin.ogg", looping: false);
        Sound _platcoin1 = new Sound("assets/sfx/platCoin.ogg", looping: false);
        Sound _platcoin2 = new Sound("assets/sfx/platCoin.ogg", looping: false);
        Sound _platcoin3 = new Sound("assets/sfx/platCoin.ogg", looping: false);
        Sound _platcoin4 = new Sound("assets/sfx/platCoin.ogg", looping: false);
        Sound _platcoin5 = new Sound("assets/sfx/platCoin.ogg", looping: false);
        Sound _platcoin6 = new Sound("assets/sfx/platCoin.ogg", looping: false);
        Sound _platcoin7 = new Sound("assets/sfx/platCoin.ogg", looping: false);

        /// <summary>
        /// The yip and breathing groups have no bare key. Each starts at suffix 1 and has ten
        /// copies, so requests should name the 1 variant.
        /// </summary>
        Sound _yipOne1 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne2 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne3 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne4 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne5 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne6 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne7 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne8 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne9 = new Sound("assets/sfx/yip1.ogg", looping: false);
        Sound _yipOne10 = new Sound("assets/sfx/yip1.ogg", looping: false);

        Sound _yipTwo1 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo2 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo3 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo4 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo5 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo6 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo7 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo8 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo9 = new Sound("assets/sfx/yip2.ogg", looping: false);
        Sound _yipTwo10 = new Sound("assets/sfx/yip2.ogg", looping: false);

        Sound _yipThree1 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree2 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree3 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree4 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree5 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree6 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree7 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree8 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree9 = new Sound("assets/sfx/yip3.ogg", looping: false);
        Sound _yipThree10 = new Sound("assets/sfx/yip3.ogg", looping: false);

        Sound _yipFour1 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour2 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour3 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour4 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour5 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour6 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour7 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour8 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour9 = new Sound("assets/sfx/yip4.ogg", looping: false);
        Sound _yipFour10 = new Sound("assets/sfx/yip4.ogg", looping: false);

        Sound _yipFive1 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive2 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive3 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive4 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive5 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive6 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive7 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive8 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive9 = new Sound("assets/sfx/yip5.ogg", looping: false);
        Sound _yipFive10 = new Sound("assets/sfx/yip5.ogg", looping: false);

        Sound _yipSix1 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix2 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix3 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix4 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix5 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix6 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix7 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix8 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix9 = new Sound("assets/sfx/yip6.ogg", looping: false);
        Sound _yipSix10 = new Sound("assets/sfx/yip6.ogg", looping: false);

        Sound _yipSeven1 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven2 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven3 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven4 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven5 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven6 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven7 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven8 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven9 = new Sound("assets/sfx/yip7.ogg", looping: false);
        Sound _yipSeven10 = new Sound("assets/sfx/yip7.ogg", looping: false);

        Sound _breathing1 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing2 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing3 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing4 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing5 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing6 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing7 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing8 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing9 = new Sound("assets/sfx/breathing.ogg", looping: false);
        Sound _breathing10 = new Sound("assets/sfx/breathing.ogg", looping: false);

        /// <summary>
        /// LoadSounds uses Dictionary.Add, which throws on a key already present. Building a second
        /// SoundManager in the same process therefore fails partway through.
        /// </summary>
        public SoundManager()
        {
            LoadSounds();
        }

        /// <summary>
        /// This wraps the static flag, so setting it on one instance changes playback for every
        /// caller.
        /// </summary>
        public bool SoundIsEnabled
        {
            get { return isSoundEnabled; }
            set { isSoundEnabled = value; }
        }

        /// <summary>
        /// Plays the named clip, or else the first idle numbered copy of it, and at most one sound
        /// per call. The default volume of 1.0 selects a preset fade table; any other value is
        /// adjusted in small steps instead.
        /// </summary>
        public static void PlayRequestedSound(string sound, float volume = 1.0f)
        {
            _volume = volume;

            // The empty catch ends the call quietly on any exception from the lookup or from
            // playback, so a failed request plays nothing and tells the caller nothing.
            try
            {
                // c counts passes from 1 to 19. It also serves as the suffix for the next copy to
                // try and as the step for the volume fade.
                for (int c = 1; c < 20; c++)
                {
                    // A missing key leaves locatedSound null. Reading IsPlaying on the next line
                    // then throws into the catch.
                    sounds.TryGetValue(sound, out locatedSound);

                    // On a busy clip: for "_goldcoin" busy on pass 1, the name becomes
                    // "_goldcoin1", which is checked on pass 2. For "_yipOne1" on pass 1, the same
                    // steps rebuild "_yipOne1" itself, so the yip search reaches _yipOne2 only on
                    // pass 3.
                    if (locatedSound.IsPlaying)
                    {
                        // TrimEnd strips every trailing digit, so "_yipOne10" becomes "_yipOne"
                        // and not "_yipOne1". A busy "_aaaa2" becomes "_aaaa1", which is not
                        // registered, so that request plays nothing.
                        sound = sound.TrimEnd("0123456789".ToCharArray());

                        // Once the suffix passes the last copy, as with "_goldcoin8", the next
                        // pass hits a missing key and the call ends in the catch.
                        sound += c.ToString();

                        sounds.TryGetValue(sound, out locatedSound);
                    }
                    else if (isSoundEnabled)
                    {
                        // Only an idle clip with sound enabled gets here. When sound is disabled,
                        // an idle clip matches neither branch: the same name is checked again
                        // until the loop ends, and nothing plays.
                        if (_volume == 1.0f)
                        {
                            // The default volume fades by pass: 1.0 at c=1, then 0.1 less per pass
                            // down to 0.1 at c=10, then 0.09, and 0.08 from c=12 on. A goldcoin
                            // copy found idle on pass 2 plays at 0.9.
                            if (c == 1)
                                volume = 1.0f;
                            else if (c == 2)
                                volume = 0.9f;
                            else if (c == 3)
                                volume = 0.8f;
                            else if (c == 4)
                                volume = 0.7f;
                            else if (c == 5)
                                volume = 0.6f;
                            else if (c == 6)
                                volume = 0.5f;
                            else if (c == 7)
                                volume = 0.4f;
                            else if (c == 8)
                                volume = 0.3f;
                            else if (c == 9)
                                volume = 0.2f;
                            else if (c == 10)
                                volume = 0.1f;
                            else if (c == 11)
                                volume = 0.09f;
                            else if (c >= 12)
                                volume = 0.08f;
                        }
                        else
                        {
                            // An explicit volume is used as given on pass 1. Later passes lower it
                            // once, because volume still holds the caller's value here. For
                            // example, 0.5 found on pass 3 plays at 0.48, and found on pass 12 or
                            // later plays at 0.4. Values at or below 0.01 stay as they are.
                            if (c == 1)
                                volume = _volume;
                            else if (c >= 2 && c < 12 && volume > 0.01f)
                            {
                                volume -= 0.02f;
                            }
                            else if (c >= 12 && volume > 0.01f)
                                volume -= 0.1f;
                        }

                        // The volume is written onto the shared Sound object and stays there until
                        // the next play of that copy sets it again.
                        locatedSound.Volume = volume;
                        locatedSound.Play();
                        // The loop stops at the first idle copy, so one request starts at most one
                        // sound.
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Callers must pass these key strings exactly, including case, because the dictionary uses
        /// the default string comparer.
        /// </summary>
        public void LoadSounds()
        {
            sounds.Add("_paattention", _paattention);
            sounds.Add("_pabeep", _pabeep);
            sounds.Add("_pasmog", _pasmog);
            sounds.Add("_pawarning", _pawarning);
            sounds.Add("_patake", _patake);
            sounds.Add("_paheyisee", _paheyisee);
            sounds.Add("_paguns", _paguns);

            sounds.Add("_aaaa", _aaaa);
            sounds.Add("_aaaa2", _aaaa2);

            sounds.Add("_manhahahaha", _manhahahaha);
            sounds.Add("_manigotit", _manigotit);
            sounds.Add("_manwhatwas", _manwhatwas);

            sounds.Add("_girlohok", _girlohok);

            // _grapple and _grapple2 load different files, and there is no _grapple1. A request
            // for a busy _grapple finds no overflow copy and plays nothing.
            sounds.Add("_grapple", _grapple);
            sounds.Add("_grapple2", _grapple2);

            sounds.Add("_p1aimer", _p1aimer);
            sounds.Add("_p2aimer", _p2aimer);

            sounds.Add("_ringcollect", _ringcollect);

            sounds.Add("_pull", _pull);
            sounds.Add("_pull2", _pull2);

            sounds.Add("_dogstun", _dogstun);
            sounds.Add("_dogstun1", _dogstun1);
            sounds.Add("_dogstun2", _dogstun2);

            sounds.Add("_pickup", _pickup);

            sounds.Add("_death", _death);

            // Each coin group registers its bare key first, then suffixes 1 to 7, matching the
            // eight fields above.
            sounds.Add("_goldcoin", _goldcoin);
            sounds.Add("_goldcoin1", _goldcoin1);
            sounds.Add("_goldcoin2", _goldcoin2);
            sounds.Add("_goldcoin3", _goldcoin3);
            sounds.Add("_goldcoin4", _goldcoin4);
            sounds.Add("_goldcoin5", _goldcoin5);
            sounds.Add("_goldcoin6", _goldcoin6);
            sounds.Add("_goldcoin7", _goldcoin7);

            sounds.Add("_platcoin", _platcoin);
            sounds.Add("_platcoin1", _platcoin1);
            sounds.Add("_platcoin2", _platcoin2);
            sounds.Add("_platcoin3", _platcoin3);
            sounds.Add("_platcoin4", _platcoin4);
            sounds.Add("_platcoin5", _platcoin5);
            sounds.Add("_platcoin6", _platcoin6);
            sounds.Add("_platcoin7", _platcoin7);

            sounds.Add("_silvercoin", _silvercoin);
            sounds.Add("_silvercoin1", _silvercoin1);
            sounds.Add("_silvercoin2", _silvercoin2);
            sounds.Add("_silvercoin3", _silvercoin3);
            sounds.Add("_silvercoin4", _silvercoin4);
            sounds.Add("_silvercoin5", _silvercoin5);
            sounds.Add("_silvercoin6", _silvercoin6);
            sounds.Add("_silvercoin7", _silvercoin7);

            sounds.Add("_yipOne1", _yipOne1);
            sounds.Add("_yipOne2", _yipOne2);
            sounds.Add("_yipOne3", _yipOne3);
            sounds.Add("_yipOne4", _yipOne4);
            sounds.Add("_yipOne5", _yipOne5);
            sounds.Add("_yipOne6", _yipOne6);
            sounds.Add("_yipOne7", _yipOne7);
            sounds.Add("_yipOne8", _yipOne8);
            sounds.Add("_yipOne9", _yipOne9);
            sounds.Add("_yipOne10", _yipOne10);

            sounds.Add("_yipTwo1", _yipTwo1);
            sounds.Add("_yipTwo2", _yipTwo2);
            sounds.Add("_yipTwo3", _yipTwo3);
            sounds.Add("_yipTwo4", _yipTwo4);
            sounds.Add("_yipTwo5", _yipTwo5);
            sounds.Add("_yipTwo6", _yipTwo6);
            sounds.Add("_yipTwo7", _yipTwo7);
            sounds.Add("_yipTwo8", _yipTwo8);
            sounds.Add("_yipTwo9", _yipTwo9);
            sounds.Add("_yipTwo10", _yipTwo10);

            sounds.Add("_yipThree1", _yipThree1);
            sounds.Add("_yipThree2", _yipThree2);
            sounds.Add("_yipThree3", _yipThree3);
            sounds.Add("_yipThree4", _yipThree4);
            sounds.Add("_yipThree5", _yipThree5);
            sounds.Add("_yipThree6", _yipThree6);
            sounds.Add("_yipThree7", _yipThree7);
            sounds.Add("_yipThree8", _yipThree8);
            sounds.Add("_yipThree9", _yipThree9);
            sounds.Add("_yipThree10", _yipThree10);

            sounds.Add("_yipFour1", _yipFour1);
            sounds.Add("_yipFour2", _yipFour2);
            sounds.Add("_yipFour3", _yipFour3);
            sounds.Add("_yipFour4", _yipFour4);
            sounds.Add("_yipFour5", _yipFour5);
            sounds.Add("_yipFour6", _yipFour6);
            sounds.Add("_yipFour7", _yipFour7);
            sounds.Add("_yipFour8", _yipFour8);
            sounds.Add("_yipFour9", _yipFour9);
            sounds.Add("_yipFour10", _yipFour10);

            sounds.Add("_yipFive1", _yipFive1);
            sounds.Add("_yipFive2", _yipFive2);
            sounds.Add("_yipFive3", _yipFive3);
            sounds.Add("_yipFive4", _yipFive4);
            sounds.Add("_yipFive5", _yipFive5);
            sounds.Add("_yipFive6", _yipFive6);
            sounds.Add("_yipFive7", _yipFive7);
            sounds.Add("_yipFive8", _yipFive8);
            sounds.Add("_yipFive9", _yipFive9);
            sounds.Add("_yipFive10", _yipFive10);

            sounds.Add("_yipSix1", _yipSix1);
            sounds.Add("_yipSix2", _yipSix2);
            sounds.Add("_yipSix3", _yipSix3);
            sounds.Add("_yipSix4", _yipSix4);
            sounds.Add("_yipSix5", _yipSix5);
            sounds.Add("_yipSix6", _yipSix6);
            sounds.Add("_yipSix7", _yipSix7);
            sounds.Add("_yipSix8", _yipSix8);
            sounds.Add("_yipSix9", _yipSix9);
            sounds.Add("_yipSix10", _yipSix10);

            sounds.Add("_yipSeven1", _yipSeven1);
            sounds.Add("_yipSeven2", _yipSeven2);
            sounds.Add("_yipSeven3", _yipSeven3);
            sounds.Add("_yipSeven4", _yipSeven4);
            sounds.Add("_yipSeven5", _yipSeven5);
            sounds.Add("_yipSeven6", _yipSeven6);
            sounds.Add("_yipSeven7", _yipSeven7);
            sounds.Add("_yipSeven8", _yipSeven8);
            sounds.Add("_yipSeven9", _yipSeven9);
            sounds.Add("_yipSeven10", _yipSeven10);

            // The breathing keys follow the yip pattern, suffixes 1 to 10. A request should start
            // from "_breathing1".
            sounds.Add("_breathing1", _breathing1);
            sounds.Add("_breathing2", _breathing2);
            sounds.Add("_breathing3", _breathing3);
            sounds.Add("_breathing4", _breathing4);
            sounds.Add("_breathing5", _breathing5);
            sounds.Add("_breathing6", _breathing6);
            sounds.Add("_breathing7", _breathing7);
            sounds.Add("_breathing8", _breathing8);
            sounds.Add("_breathing9", _breathing9);
            sounds.Add("_breathing10", _breathing10);
        }
    }
}
