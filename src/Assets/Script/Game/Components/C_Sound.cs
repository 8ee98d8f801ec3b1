/*
 * Plays voice lines and sound effects on three AudioSources and picks the voice set for the
 * current language. f_ChangeLang stores the matching C_Lang in m_currentLang. The game-event
 * methods then take clips from that C_Lang, queue them in ml_audioPull and start the PlayPull
 * coroutine, which plays the queue back to back on mh_audioAction. The event methods that queue
 * clips first call f_StopSound, so a new event cuts off and replaces the queue that was playing.
 * m_soundOn gates new playback, and f_ChangeSound toggles it together with the sound icon and the
 * game track.
 */
namespace Assets.Script.Game.Components
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class C_Sound : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake to the last instance that woke, which gives other scripts static access.
        /// </summary>
        public static C_Sound instance { get; private set; }
        /// <summary>
        /// Null until f_ChangeLang is called. The event methods read their clips from it, so a
        /// language has to be chosen before any of them run.
        /// </summary>
        private C_Lang m_currentLang;
        public SpriteRenderer m_sprLang;
        public AudioSource mh_audioAction;
        public AudioSource mh_audioAction2;
        public AudioSource mh_audioGame;
        public bool m_soundOn;
        public SpriteRenderer mh_sprRend;
        public Sprite m_vkl;
        public Sprite m_vikl;
        public List<C_Lang> ml_lang = new List<C_Lang>();
        /// <summary>
        /// Queue of clips for the current event. The event methods fill it, PlayPull plays it, and
        /// both f_StopSound and the end of PlayPull empty it.
        /// </summary>
        public List<AudioClip> ml_audioPull = new List<AudioClip>();
        public List<AudioClip> ml_audioAct2 = new List<AudioClip>();
        public List<AudioClip> ml_audioGame = new List<AudioClip>();

        #region Unity
        private void Awake()
        {
            instance = this;
            // Sound starts enabled on each load; this state is not read back from any stored
            // setting.
            m_soundOn = true;
        }

        void Start()
        {
        }

        void Update()
        {
        }
        #endregion Unity

        #region Audio

        /// <summary>
        /// Эффекты на машинках
        /// </summary>
        /// <param name="i"></param>
        public void f_PlayA2(int i)
        {
            // When sound is off, the clip is not assigned at all, so the source keeps its previous
            // clip.
            if (m_soundOn)
            {
                mh_audioAction2.clip = ml_audioAct2[i];
                mh_audioAction2.Play();
            }
        }
        public void f_PlayAG(int i)
        {
            if (m_soundOn)
            {
                // Plays entry i of ml_audioGame on the game source, replacing the clip it had;
                // nothing happens while sound is off.
                mh_audioGame.clip = ml_audioGame[i];
                mh_audioGame.Play();
            }
        }

        /// <summary>
        /// Выключить/включить звук
        /// </summary>
        public void f_ChangeSound()
        {
            m_soundOn = !m_soundOn;
            if (m_soundOn)
            {
                mh_sprRend.sprite = m_vkl;
                // Only the game source is paused and resumed here; the two action sources are left
                // as they are.
                mh_audioGame.Play();
            }
            else
            {
                mh_sprRend.sprite = m_vikl;
                mh_audioGame.Pause();
            }
        }

        /// <summary>
        /// Остановить спецзвук
        /// </summary>
        public void f_StopSound()
        {
            // StopCoroutine with a string only stops coroutines that were started by name, which
            // is how the event methods start PlayPull. Clearing the list afterwards means the next
            // event starts from an empty queue.
            StopCoroutine("PlayPull");
            mh_audioAction.Stop();
            ml_audioPull.Clear();
        }

        #region Methods to call

        /// <summary>
        /// Начало игры первой
        /// </summary>
        public void f_Game1_Start()
        {
            f_StopSound();
            // Random.Range with int bounds excludes the upper bound, so this picks index 0, 1 or
            // 2.
            ml_audioPull.Add(m_currentLang.ml_actionMadamGazel[UnityEngine.Random.Range(0, 3)]);
            StartCoroutine("PlayPull");
        }
        /// <summary>
        /// Начало игры второй
        /// </summary>
        public void f_Game2_Start()
        {
            f_StopSound();
            // Picks index 10 or 11.
            ml_audioPull.Add(m_currentLang.ml_actionMadamGazel[UnityEngine.Random.Range(10, 12)]);
            StartCoroutine("PlayPull");
        }
        /// <summary>
        /// Начало игры третьей
        /// </summary>
        public void f_Game3_Start()
        {
            f_StopSound();
            // Picks index 12, 13 or 14.
            ml_audioPull.Add(m_currentLang.ml_actionMadamGazel[UnityEngine.Random.Range(12, 15)]);
            StartCoroutine("PlayPull");
        }
        /// <summary>
        /// Начало игры четвертой
        /// </summary>
        public void f_Game4_Start()
        {
            f_StopSound();
            // Picks index 15 or 16.
            ml_audioPull.Add(m_currentLang.ml_actionMadamGazel[UnityEngine.Random.Range(15, 17)]);
            StartCoroutine("PlayPull");
        }
        /// <summary>
        /// Начало игры пятой
        /// </summary>
        public void f_Game5_Start()
        {
            f_StopSound();
            ml_audioPull.Add(m_currentLang.ml_actionMadamGazel[19]);
            StartCoroutine("PlayPull");
        }

        /// <summary>
        /// Попали, верный вариант
        /// </summary>
        public void f_Game3Choice()
        {
            f_StopSound();
            // Clip 3 always plays first, followed by index 4 or 5 chosen at random.
            ml_audioPull.Add(m_currentLang.ml_actionPeppa[3]);
            ml_audioPull.Add(m_currentLang.ml_actionPeppa[UnityEngine.Random.Range(4, 6)]);
            StartCoroutine("PlayPull");
        }
        /// <summary>
        /// Попали в яму
        /// </summary>
        public void f_Game4Choice()
        {
        }
        /// <summary>
        /// верный вариант
        /// </summary>
        public void f_RightAnswer()
        {
            f_StopSound();
            // One of indices 3 to 7 plays first, and clip 8 always follows it.
            ml_audioPull.Add(m_currentLang.ml_actionMadamGazel[UnityEngine.Random.Range(3, 8)]);
            ml_audioPull.Add(m_currentLang.ml_actionMadamGazel[8]);
            StartCoroutine("PlayPull");
        }

        /// <summary>
        /// Не верный вариант
        /// </summary>
        public void f_WrongAnswer()
        {
            f_StopSound();
            // Picks index 17 or 18.
            ml_audioPull.Add(m_currentLang.ml_actionMadamGazel[UnityEngine.Random.Range(17, 19)]);
            StartCoroutine("PlayPull");
        }
        #endregion

        /// <summary>
        /// Plays ml_audioPull in order and waits each clip's length before starting the next. It
        /// then waits one more second and clears the queue. With sound off it skips playback but
        /// still clears the queue after that second.
        /// </summary>
        IEnumerator PlayPull()
        {
            if (m_soundOn)
            {
                int i = 0;
                bool NonStop = true;
                while (NonStop)
                {
                    mh_audioAction.clip = ml_audioPull[i];
                    mh_audioAction.Play();
                    yield return new WaitForSeconds(mh_audioAction.clip.length);
                    i++;
                    if (i == ml_audioPull.Count)
                    {
                        NonStop = false;
                    }
                }
            }

            yield return new WaitForSeconds(1f);
            ml_audioPull.Clear();
        }

        #endregion

        #region Language

        /// <summary>
        /// Linear search over ml_lang for the first entry whose m_lang equals the requested
        /// language; later duplicates are ignored. If nothing matches, both the return value and
        /// m_currentLang become null.
        /// </summary>
        public C_Lang f_ChangeLang(C_Enums.me_Local _lang)
        {
            C_Lang l_lang = null;
            for (int i = 0; i < ml_lang.Count; i++)
            {
                if (_lang == ml_lang[i].m_lang)
                {
                    l_lang = ml_lang[i];
                    break;
                }
            }
            m_currentLang = l_lang;

            return l_lang;
        }

        /// <summary>
        /// Узнать язык на устройстве пользоватля
        /// </summary>
        public static C_Enums.me_Local f_GetLang()
        {
            // Maps the device language to a me_Local value. Ukrainian and Belarusian fall back to
            // RUS, and any language not listed falls back to ENG.
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                return C_Enums.me_Local.RUS;
            }
            else if (Application.systemLanguage == SystemLanguage.English)
            {
                return C_Enums.me_Local.ENG;
            }
            else if (Application.systemLanguage == SystemLanguage.French)
            {
                return C_Enums.me_Local.FRA;
            }
            else if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                return C_Enums.me_Local.PORT;
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                return C_Enums.me_Local.ISP;
            }
            else if (Application.systemLanguage == SystemLanguage.Ukrainian)
            {
                return C_Enums.me_Local.RUS;
            }
            else if (Application.systemLanguage == SystemLanguage.Belarusian)
            {
                return C_Enums.me_Local.RUS;
            }
            else
            {
                return C_Enums.me_Local.ENG;
            }
        }
        #endregion
        

    }
}
