/*
 * Plays background music and sound effects from clips under Resources/MUSIC, keyed by the
 * AudioType enum. Clips are cached after their first load, and a startup coroutine preloads some
 * of them. Effects play on pooled child objects named after their type: PlaySound takes one from
 * the inactive pool object or creates it, then moves it under the play object. For one-shot
 * sounds, a coroutine returns the object to the pool when the clip ends. Background music uses a
 * single dedicated AudioSource, and both play paths do nothing while the manager's GameObject is
 * inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace CL
{
    public class AudioManager : MonoSingleton<AudioManager>
    {
        public bool isOn;
        /// <summary>
        /// Relative resource path for each type, filled by AudioPathDicInit; PlayBgm and PlaySound
        /// index it on a cache miss.
        /// </summary>
        Dictionary<AudioType, string> AudioPathDic = new Dictionary<AudioType, string>();
        /// <summary>
        /// Clip cache shared by PreLoad, PlayBgm and PlaySound.
        /// </summary>
        private Dictionary<AudioType, AudioClip> AudioClipDictionary = new Dictionary<AudioType, AudioClip>();
        /// <summary>
        /// Pool size above which PlayClipEndDestroy trims the pool.
        /// </summary>
        const int maxCountOfAudio = 10;
        const string ResourcePath = "MUSIC/";
        /// <summary>
        /// playGo holds sources that are currently playing; poolGo is kept inactive and holds idle
        /// sources for reuse.
        /// </summary>
        GameObject playGo,poolGo;

        #region ------------获取背景音源---------

        /// <summary>
        /// Multiplier applied to every background volume that is set.
        /// </summary>
        protected float BgmValMult = 1;
        /// <summary>
        /// Multiplier applied to each effect's volume in PlaySound.
        /// </summary>
        protected float GameVal = 1;
        AudioSource AdBgm;

        public void ActiveAudioManager() {
            
        }

        #endregion

        protected override void MyAwake()
        {
            base.MyAwake();

                    // The background source is created before anything plays, so PlayBgm below has
                    // a target.
                    GameObject go = new GameObject("BgmGo");
                    go.transform.parent = transform;
                    go.AddComponent<AudioSource>();
                    AdBgm = go.GetComponent<AudioSource>();
                    AdBgm.pitch = 1;

                    playGo = new GameObject("PlayGo");
                    poolGo = new GameObject("PoolGo");
                    playGo.transform.SetParent(transform);
                    poolGo.transform.SetParent(transform);
                    poolGo.SetActive(false);

                    // Paths must be registered before PreLoad and PlayBgm read them.
                    AudioPathDicInit();
                    StartCoroutine(PreLoad());

                    // Starts the background at 0.3 while the manager is still active; after the
                    // deactivation below, the active check in PlayBgm would skip it.
                    PlayBgm(AudioType.Bgm, PlayGameBgmVol);

            // 一开始管理器关掉
                MonoSingleton<AudioManager>.SetActive(false);
        }


        private IEnumerator PreLoad()
        {
            // Copies the dictionary so its entries can be indexed. Only the first four entries
            // enumerated are preloaded; the rest load on first use.
            List<KeyValuePair<AudioType, string>> lst = new List<KeyValuePair<AudioType, string>>(AudioPathDic);
            for (int i = 0; i < 4; ++i)
            {
                AudioClip tmpAudu = Resources.Load(ResourcePath + lst[i].Value) as AudioClip;
                if (tmpAudu == null)
                {
                    yield return new WaitForEndOfFrame();
                }
                AudioClipDictionary.Add(lst[i].Key, tmpAudu);
            }
            yield return 0;
        }

        // 背景声音暂时在Audio Manager 播放
        public void PlayBgm(AudioType audioname, float volume = 1)
        {
            if (!this.gameObject.activeSelf)
            {
                return;
            }
            
            AudioClip tmpAudu = null;
           
            // A cache hit uses the stored clip. Otherwise the clip loads from MUSIC/ plus the
            // registered path and is cached, and the method returns silently if the load fails.
            if (AudioClipDictionary.ContainsKey(audioname))
            {
                AudioClipDictionary.TryGetValue(audioname, out tmpAudu);
            }
            else
            {
                tmpAudu = Resources.Load(ResourcePath + AudioPathDic[audioname]) as AudioClip;
                if (tmpAudu == null)
                {
                    return;
                }
                else
                {
                    AudioClipDictionary.Add(audioname, tmpAudu);
                }
            }

            // Volume scales by BgmValMult, e.g. PlayGameBgmVol 0.3 × 1 gives 0.3.
            AdBgm.volume =  volume * BgmValMult;
            AdBgm.clip = tmpAudu;
            AdBgm.loop = true;
            AdBgm.Play();
            
        }
        //Bgm音乐音量
        public void SetBgmVolume(float volume) {
            AdBgm.volume = volume * BgmValMult;
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="audioname">音频的类型</param>
        /// <param name="volume">音量</param>
        /// <param name="loop">是否循环播放</param>
        /// <returns>音频(虽然一般不用关注)</returns>
        public AudioSource PlaySound(AudioType audioname, float volume=1,bool loop=false)
        {
            if (!this.gameObject.activeSelf)
            {
                return null;
            }
            // Effect volume is scaled once here, e.g. 0.5 with GameVal 1 stays 0.5.
            volume = volume * GameVal;
            AudioClip tmpAudu = null;
            Transform tmpTran = null;
            if (AudioClipDictionary.ContainsKey(audioname))
            {
                AudioClipDictionary.TryGetValue(audioname, out tmpAudu);
            }
            else
            {
                tmpAudu = Resources.Load(ResourcePath + AudioPathDic[audioname]) as AudioClip;
                if (tmpAudu == null)
                {
                   
                    return null;
                }
                else
                {
                    AudioClipDictionary.Add(audioname, tmpAudu);
                }
            }

            // Reuses an idle source of the same type by its name, so one pooled object per type is
            // taken per call.
            tmpTran = poolGo.transform.Find(audioname.ToString());

            // 如果没有，那就创建一个，把名字定位为这个音频类型的文件
            if (tmpTran == null)
            {
                string str = audioname.ToString();
                tmpTran = new GameObject(str==null?"SoundClip":str).transform;
                tmpTran.gameObject.AddComponent<AudioSource>();
            }

            // Moving the source under playGo makes it active and visible to StopSound.
            tmpTran.parent = playGo.transform;
            AudioSource audiosource = tmpTran.GetComponent<AudioSource>();
            audiosource.pitch = 1;
            audiosource.volume = volume;
            audiosource.clip = tmpAudu;
            // Looping sounds get no end coroutine; they stay under playGo until StopSound moves
            // them back.
            if (loop)
            {
                audiosource.loop = loop;
            }
            else
            {
                StartCoroutine(PlayClipEndDestroy(tmpTran));
            }
            audiosource.Play();
            return audiosource;
        }

        /// <summary>
        /// 播放clip结束后销毁
        /// </summary>
        /// <param name="trans">Trans.</param>
        /// <returns>The clip end destroy.</returns>
        private IEnumerator PlayClipEndDestroy(Transform tran)
        {
            // Returns a finished one-shot source to the pool after its clip length has passed.
            if (tran)
            {
                // Audio plays in real time, so the wait runs on unscaled time. A 2 s clip waits 2 s.
                float tmpTime = tran.GetComponent<AudioSource>().clip.length;
                yield return new WaitForSecondsRealtime(tmpTime);
                tran.SetParent(poolGo.transform, false);
                // Destroy is deferred to the end of the frame, so the child count and indices 0–4
                // stay valid during the loop; with 11 pooled sources, the five at the front are
                // removed, leaving 6.
                if (poolGo.transform.childCount > maxCountOfAudio)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        Destroy(poolGo.transform.GetChild(i).gameObject);
                    }
                }
            }

        }



        /// <summary>
        /// 停止播放无限循环音效
        /// </summary>
        /// <param name="audioname">Audioname.</param>
        public void StopSound(AudioType audioname)
        {
            Transform tmp = null;
            AudioSource audiosource = null;
            // Stops every playing child whose name matches the type, since several sources of one
            // type can play at once.
            for (int i = 0; i < playGo.transform.childCount; i++)
            {
                tmp = playGo.transform.GetChild(i).transform;
                audiosource = playGo.transform.GetChild(i).transform.GetComponent<AudioSource>();
                // tmp.name == audioname.ToString()  返回真也就是存在当前名字的铃名（防止多个同名而停止了）
                if (tmp.name == audioname.ToString() && audiosource && audiosource.isPlaying)
                {
                    audiosource.Stop();
                }
                // Any looping child is moved back to the inactive pool here.
                if (audiosource.loop)
                {
                    tmp.SetParent(poolGo.transform, false);
                }

            }
        }

        /// <summary>
        /// Fades a source in from 0.1, adding 0.05 every 0.1 s of real time until it reaches 1,
        /// which takes about 18 steps or 1.8 s. The target ignores the volume PlaySound set, and a
        /// null source does nothing.
        /// </summary>
        private IEnumerator SoundBecomeBig(AudioSource audioSource) {
          
            if (audioSource != null)
            {
                audioSource.volume = 0.1f; //reset volume to 0,and gradually turn up
                while (audioSource.volume < 1)
                {
                    audioSource.volume += 0.05f;
                    yield return new WaitForSecondsRealtime(0.1f);
                }
            }
        }

        #region -------------音源控制存储 ------
        // ----音频类型
        public enum AudioType
        {
            // 基础元素
            Bgm, BgmExplore, BtnClick, TabClick, QuesRight, QuesWrong,

            // 商店橱窗和游戏
            GetCoin, GetReward,GetTakeOut, GetDiamond, GetMuchCoin,GetProsperity,
            BoothLevelUp,BooothStartUp, SpeedUpEnd,SpeedUpStart,

            // 特殊功能
            CardArrange, CardDrawBomb,

            //新手引导
            EffectOutside, EffectOutsideAccept,

            //抽奖
            EffectLottery,

            //橱窗
            EffectShopBuy,

        }

        // 音频路径
        public void AudioPathDicInit() {
            // Each registered type maps to Effect/ plus its enum name. Add throws on a duplicate
            // key, so this must run only once per instance.
            AudioPathDic.Add(AudioType.Bgm, "Effect/Bgm");
            AudioPathDic.Add(AudioType.BgmExplore, "Effect/BgmExplore");
            AudioPathDic.Add(AudioType.BtnClick, "Effect/BtnClick");
            AudioPathDic.Add(AudioType.TabClick,"Effect/TabClick");
            AudioPathDic.Add(AudioType.QuesRight, "Effect/QuesRight");
            AudioPathDic.Add(AudioType.QuesWrong, "Effect/QuesWrong");

            //领取收益
            AudioPathDic.Add(AudioType.GetCoin, "Effect/GetCoin");
            AudioPathDic.Add(AudioType.GetReward, "Effect/GetReward");
            AudioPathDic.Add(AudioType.GetTakeOut, "Effect/GetTakeOut");
            AudioPathDic.Add(AudioType.GetDiamond, "Effect/GetDiamond");
            AudioPathDic.Add(AudioType.GetMuchCoin,"Effect/GetMuchCoin");
            AudioPathDic.Add(AudioType.GetProsperity, "Effect/GetProsperity");

            // 橱窗
            AudioPathDic.Add(AudioType.BoothLevelUp, "Effect/BoothLevelUp");
            AudioPathDic.Add(AudioType.BooothStartUp, "Effect/BooothStartUp");
            AudioPathDic.Add(AudioType.SpeedUpEnd, "Effect/SpeedUpEnd");
            AudioPathDic.Add(AudioType.SpeedUpStart, "Effect/SpeedUpStart");

            // 特殊使用
            AudioPathDic.Add(AudioType.CardDrawBomb, "Effect/CardDrawBomb");

            //新手引导
            AudioPathDic.Add(AudioType.EffectOutside, "Effect/EffectOutside");
            AudioPathDic.Add(AudioType.EffectOutsideAccept, "Effect/EffectOutsideAccept");

            //抽奖
            AudioPathDic.Add(AudioType.EffectLottery, "Effect/EffectLottery");

            //橱窗
            AudioPathDic.Add(AudioType.EffectShopBuy, "Effect/EffectShopBuy");
        }

        #endregion

        #region -------- 常用声音播放

        public void PlayBtnClick()
        {
            PlaySound(AudioType.BtnClick);
        }

        public void PlaySuccess()
        {
            // The returned source is faded in, so the reward sound rises over about 1.8 s.
            var time = PlaySound(AudioType.GetReward);
            StartCoroutine(SoundBecomeBig(time));
        }

        public void PlayFailed()
        {
            var time = PlaySound(AudioType.CardDrawBomb);
            StartCoroutine(SoundBecomeBig(time));
        }

        #endregion

        #region -----homePage引导部分声音-----
        /// <summary>
        /// False while a looping guide effect started by PlayOutsideEffect is playing.
        /// </summary>
        public bool HasHomePageEffect = true;
        public void PlayOutsideEffect(AudioType type = AudioType.EffectOutside, float mainBgmVol = 0.2f)
        {
            // The guide effect loops until StopOutsideEffect stops it.
            PlaySound(type,1,true);
            HasHomePageEffect = false;
            // Only zero is tested: zero stops the background, and any other value lowers it to
            // PlaySecondBgmVol rather than to mainBgmVol itself.
            if (mainBgmVol == 0)
                AdBgm.Stop();
            else
                SetBgmVolume(PlaySecondBgmVol);
        }

        public const float PlaySecondBgmVol = 0.2f;
        public const float PlayGameBgmVol = 0.3f;

        public void StopOutsideEffect(AudioType type = AudioType.EffectOutside,float mainBgmVol=0.2f)
        {
            // Mirrors PlayOutsideEffect: zero resumes the stopped background, and any other value
            // returns the volume to PlayGameBgmVol.
            StopSound(type);
            HasHomePageEffect = true;
            if (mainBgmVol == 0)
                AdBgm.Play();
            else
                SetBgmVolume(PlayGameBgmVol);
        }
        #endregion
    }
}
