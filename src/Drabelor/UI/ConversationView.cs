/*
 * Drives a conversation screen. After Initialize, each SetData call swaps characters between
 * pooled objects and anchor slots, triggers their animators, starts shake and sound effects, fills
 * the name plate and choices, and, once any new background has loaded, types the message on a
 * UniRx interval. The typewriter and OnNextWait share isNext and currentMessage: isNext is false
 * while a line types and true once the full text shows, and IsNext also waits on the slot
 * animators. A separate animator plays story title, subtitle, continue and clear effects, the back
 * log is a pooled list shown through a CanvasGroup, and Update drives the message shake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using System.Collections.Generic;
using UniRx;
using TMPro;
using System;
using Drabelor.Sound;

namespace Drabelor.UI
{
    /// <summary>
    /// 会話View
    /// </summary>
    public class ConversationView : MonoBehaviour
    {
        /// <summary>
        /// Cast from each entry of ConversationData.CharaEffects in PlayCharaEffect, so the
        /// declared order fixes the numbers: None is 0 and Talk is 5. In, Out, SlideIn and SlideOut
        /// fire triggers on the slot animator, Talk fires one on the character's own animator, and
        /// other values log an error.
        /// </summary>
        public enum CharaEffectType
        {
            None,
            In,
            Out,
            SlideIn,
            SlideOut,
            Talk,
        }

        /// <summary>
        /// Cast from ConversationData.MessageEffect: 0 leaves the text still, 1 starts a shake of
        /// the message text, and any other value is logged as an error.
        /// </summary>
        public enum MessageEffectType
        {
            None,
            Shake,
        }

        /// <summary>
        /// Kept in storyTitleState by PlayStoryEffect; SkipStoryEffect reads it to decide whether
        /// the story effect can be cut back to Default.
        /// </summary>
        public enum StoryTitleState
        {
            Default,
            Opening,
            Title,
            SubTitle,
            Continue,
            Clear,
        }

        [SerializeField]
        private Canvas canvas = null;

        /// <summary>
        /// メッセージText
        /// </summary>
        [SerializeField]
        private Text messageText = null;

        /// <summary>
        /// キャラ名Text
        /// </summary>
        [SerializeField]
        private Text[] charaNames = null;

        /// <summary>
        /// 選択肢ウィンドウ
        /// </summary>
        [SerializeField]
        private GameObject selectButtonWindow = null;

        /// <summary>
        /// 選択表示メッセージ
        /// </summary>
        [SerializeField]
        private Text selectText = null;

        /// <summary>
        /// 選択肢
        /// </summary>
        [SerializeField]
        private Image[] selectButtons = null;
        /// <summary>
        /// Built in Initialize from selectButtons: the Text under each button image and each
        /// image's parent object, which SetData shows or hides per choice by the same index.
        /// </summary>
        Text[] selectMessages;
        GameObject[] buttons;
 
        /// <summary>
        /// キャラ名枠
        /// </summary>
        GameObject[] nameObjs;

        /// <summary>
        /// スキップToggle
        /// </summary>
        [SerializeField]
        private Toggle skipToggle = null;

        /// <summary>
        /// バックログボタン
        /// </summary>
        [SerializeField]
        private GameObject logButton = null;

        /// <summary>
        /// キャラプール
        /// </summary>
        [SerializeField]
        private Transform charaPool = null;

        /// <summary>
        /// キャラ画像
        /// </summary>
        [SerializeField]
        private RectTransform[] charaObjs = null;

        /// <summary>
        /// キャラアンカー
        /// </summary>
        [SerializeField]
        private Transform[] charaAnchors = null;
        /// <summary>
        /// 現在のアンカーに移動しているキャラ
        /// </summary>
        Transform[] currentCharas;

        /// <summary>
        /// キャラアニメーション
        /// </summary>
        [SerializeField]
        private Animator[] charaAnims = null;
        /// <summary>
        /// Animators of the characters now parented to each anchor, indexed like currentCharas and
        /// cleared when SetChara pools a character; slots left null get no stay, gray or talk
        /// trigger.
        /// </summary>
        Animator[] currentCharaAnims = new Animator[4];

        /// <summary>
        /// 背景
        /// </summary>
        [SerializeField]
        private TextureLoader background = null;

        /// <summary>
        /// バックログ背面
        /// </summary>
        [SerializeField]
        private CanvasGroup backLogGroup = null;

        /// <summary>
        /// ログItem Parent
        /// </summary>
        [SerializeField]
        private Transform logItemContent = null;
        /// <summary>
        /// ログItem Template
        /// </summary>
        [SerializeField]
        private GameObject logItemTemplate = null;

        /// <summary>
        /// 文頭表示タイマー
        /// </summary>
        IDisposable messageUpdate;
        /// <summary>
        /// 文頭表示が終了したか
        /// </summary>
        bool isNext = true;
        /// <summary>
        /// オートNextコルーチンの破棄用
        /// </summary>
        IDisposable autoNext;

        /// <summary>
        /// 現在のメッセージ
        /// </summary>
        string currentMessage;

        [SerializeField]
        List<AudioClip> seList;

        [SerializeField]
        List<AudioClip> bgmList;

        /// <summary>
        /// Shown or hidden only through the SetActiveScreen setter.
        /// </summary>
        [SerializeField]
        GameObject screen;

        /// <summary>
        /// Created over this transform in Initialize and used by CreateList to spawn and recycle
        /// back log items.
        /// </summary>
        PoolManager pool;

        /// <summary>
        /// 揺らすオブジェクト
        /// </summary>
        Transform shakeObj;
        /// <summary>
        /// 元の位置
        /// </summary>
        Vector3 shakeObjOriginePos;
        /// <summary>
        /// 持続時間
        /// </summary>
        float shakeTime;
        /// <summary>
        /// タイマー
        /// </summary>
        float shakeLimitTime;
        /// <summary>
        /// 強さ
        /// </summary>
        float shakePow;
        /// <summary>
        /// 1秒間のフレーム数
        /// </summary>
        int shakeFrame;
        /// <summary>
        /// 次の揺れまでの時間
        /// </summary>
        float shakeDelay;

        /// <summary>
        /// 喋っている人のTalk
        /// </summary>
        Animator talkAnim;

        #region StoryViewEffect

        /// <summary>
        /// ストーリー演出におけるアニメーション
        /// </summary>
        [SerializeField]
        Animator storyTitleAnim;

        /// <summary>
        /// 広域演出オブジェクト
        /// </summary>
        [SerializeField]
        GameObject storyTitleObj;

        /// <summary>
        /// 広域演出時の物語タイトル、左側固定
        /// </summary>
        [SerializeField]
        TextMeshProUGUI[] storyTitleText = null;

        /// <summary>
        /// 広域演出時の物語サブタイトル、左側固定
        /// </summary>
        [SerializeField]
        TextMeshProUGUI[] storyTitleNumText = null;

        /// <summary>
        /// 章タイトル部分
        /// </summary>
        [SerializeField]
        Text clearText;

        /// <summary>
        /// 下部演出物語サブタイトル
        /// </summary>
        [SerializeField]
        TextMeshProUGUI subStoryTitleText;

        /// <summary>
        /// 物語報酬テキスト
        /// </summary>
        [SerializeField]
        PopupAnimation storyResult = null;

        /// <summary>
        /// Item icon slots for PlayStoryResult, filled in order; slots beyond the item count stay
        /// hidden.
        /// </summary>
        [SerializeField]
        List<ItemIconView> storyResultItems = null;

        /// <summary>
        /// Set by StoryContinue before the Continue trigger plays.
        /// </summary>
        [SerializeField]
        Text storyContinueText = null;

        /// <summary>
        /// Last state passed to PlayStoryEffect.
        /// </summary>
        StoryTitleState storyTitleState;

        /// <summary>
        /// Write-only; sets the sorting order of the canvas this view draws on.
        /// </summary>
        public int SortingOrder
        {
            set
            {
                canvas.sortingOrder = value;
            }
        }

        /// <summary>
        /// Write-only; shows or hides the screen object.
        /// </summary>
        public bool SetActiveScreen
        {
            set
            {
                screen.SetActive(value);
            }
        }

        #endregion

        /// <summary>
        /// 現在の背景 重複読み込み防止用
        /// </summary>
        string currentBg;

        /// <summary>
        /// True while the skip toggle is on and the story result popup object is inactive.
        /// </summary>
        public bool IsSkip
        {
            get
            {
                return skipToggle.isOn && !storyResult.gameObject.activeSelf;
            }
        }

        /// <summary>
        /// True when the current line has finished typing and no slot animator is out of standby.
        /// </summary>
        public bool IsNext
        {
            get
            {
                var ret = isNext;
                ret &= !IsPlayingAnim;

                // Reading this property while the story title animator is in Opening cuts that
                // effect short through StopStoryTitle; the returned value was computed before the
                // skip.
                var isOpening = storyTitleAnim.GetCurrentAnimatorStateInfo(0).shortNameHash == Animator.StringToHash("Opening");
                if (isOpening)
                {
                    StopStoryTitle();
                }

                return ret;
            }
        }

        /// <summary>
        /// True if any slot animator's base layer is in a state other than standby; with an empty
        /// charaAnims it stays false.
        /// </summary>
        public bool IsPlayingAnim
        {
            get
            {
                bool ret = false;

                for (int i = 0; i < charaAnims.Length; i++)
                {
                    var stay = charaAnims[i].GetCurrentAnimatorStateInfo(0).shortNameHash == Animator.StringToHash("standby");
                    ret = ret || !stay;
                }

                return ret;
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize()
        {
            // Must run before SetData, CreateList or Reset, because it creates the pool and the
            // arrays they index: choice texts and button objects from selectButtons, name plates
            // as the parents of charaNames, and one empty slot per anchor.
            pool = new PoolManager(transform);

            selectMessages = selectButtons.Select(i => i.GetComponentInChildren<Text>()).ToArray();
            buttons = selectButtons.Select(i => i.transform.parent.gameObject).ToArray();

            nameObjs = charaNames.Select(i => i.transform.parent.gameObject).ToArray();

            // Every character object starts hidden; SetChara activates one when it is placed on an
            // anchor.
            charaObjs.Where(i => i != null).ToList().ForEach(i => i.gameObject.SetActive(false));

            // The back log starts invisible and lets clicks pass through until OpenBackLog.
            backLogGroup.alpha = 0.0f;
            backLogGroup.blocksRaycasts = false;
            isNext = true;

            currentCharas = new Transform[charaAnchors.Length];

            background.gameObject.SetActive(false);
            storyTitleObj.SetActive(false);
        }

        /// <summary>
        /// Shows or hides the back log button and the skip toggle; both default to shown.
        /// </summary>
        public void SetOption(bool isLog = true, bool isSkip = true)
        {
            logButton.SetActive(isLog);
            skipToggle.gameObject.SetActive(isSkip);
        }

        /// <summary>
        /// 表示するConversationDataをセット
        /// </summary>
        /// <param name="data"></param>
        /// <param name="message"></param>
        public void SetData(ConversationData data, string message)
        {
            // A message containing [NONE] hides the whole canvas for this line, though the line is
            // still processed.
            canvas.enabled = !message.Contains("[NONE]");
            // Any shake from the previous line ends and the text returns to its resting position
            // before the new line starts.
            ShakeStop();
            // isNext stays false until the typewriter or OnNextWait shows the full text.
            isNext = false;
            currentMessage = message;
            messageText.text = string.Empty;
            Array.ForEach(nameObjs, i => i.SetActive(false));

            for (int i = 0; i < nameObjs.Length; i++)
            {
                nameObjs[i].SetActive(false);
            }

            // Speaker positions 0 and 1 use the first name plate, 2 and 3 the second; with none
            // set, both plates stay hidden. A plate is shown only when CharaName is non-empty.
            if (data.MessagePos[0] || data.MessagePos[1])
            {
                nameObjs[0].SetActive(!string.IsNullOrEmpty(data.CharaName));
                charaNames[0].text = data.CharaName;
            }
            else if (data.MessagePos[2] || data.MessagePos[3])
            {
                nameObjs[1].SetActive(!string.IsNullOrEmpty(data.CharaName));
                charaNames[1].text = data.CharaName;
            }

            PlayCharaEffect(data);

            PlayMessageEffect(data);

            PlaySound(data);

            // All choice buttons are hidden first, then the first ButtonMessage.Length of them are
            // shown with their labels; the window only appears when there is at least one choice.
            Array.ForEach(buttons, i => i.SetActive(false));
            selectButtonWindow.SetActive(data.ButtonMessage.Length > 0);
            selectText.text = data.SelectMessage;
            for (int i = 0; i < data.ButtonMessage.Length; i++)
            {
                buttons[i].SetActive(true);
                selectMessages[i].text = data.ButtonMessage[i];
            }

            if (!string.IsNullOrEmpty(data.Background))
            {
                // Background names are lowercased into a resource path, e.g. Room becomes
                // texture/BG/room, which is also the key compared with currentBg.
                string path = "texture/BG/" + data.Background.ToLower();

                //同一の背景は何もしない
                if (currentBg == path)
                {
                    // The same background stays as it is and the message starts typing at once.
                    DisplayMessage(data, message);
                }
                else
                {
                    // currentBg is updated before the load finishes, so the same path on the next
                    // line skips the load wait.
                    currentBg = path;

                    background.LoadSprite(path, false);
                    // TextureLoader.LoadingCount is a shared count, so this waits until every
                    // pending load, not just this background, is done; First makes the callback
                    // run once, then the background shows and typing starts.
                    this.ObserveEveryValueChanged(_ => TextureLoader.LoadingCount).Where(_ => TextureLoader.LoadingCount == 0).First().Subscribe(_ =>
                    {
                        background.gameObject.SetActive(true);
                        DisplayMessage(data, message);
                    });
                }
            }
            else
            {
                // With no background the cached path is cleared, so the next background is always
                // loaded again.
                currentBg = string.Empty;
                BgHide();
                DisplayMessage(data, message);
            }

            // If the story animator is still in Continue from StoryContinue, a new line returns it
            // to Default.
            var stateHash = storyTitleAnim.GetCurrentAnimatorStateInfo(0).shortNameHash;
            if (stateHash == Animator.StringToHash("Continue"))
            {
                storyTitleAnim.SetTrigger("Default");
            }
        }

        /// <summary>
        /// バックログにデータを渡して開く
        /// </summary>
        /// <param name="logs"></param>
        public void OpenBackLog(List<ConversationData> logs)
        {
            // An empty log leaves the back log closed.
            if (logs.Count <= 0) return;

            CreateList(logs);

            // Making the group opaque and blocking raycasts shows it and lets it take input.
            backLogGroup.alpha = 1.0f;
            backLogGroup.blocksRaycasts = true;
        }

        public void CreateList(List<ConversationData> logs)
        {
            // All items from a previous opening go back to the pool before one item per log entry
            // is spawned in order.
            pool.AllDespawn();

            logs.ForEach(log =>
            {
                GameObject logItemObj = pool.Spawn(logItemTemplate, logItemContent);

                logItemObj.SetActive(true);

                var logScript = logItemObj.GetComponent<ConversationLogItemView>();

                logScript.Initialize(log);
            });



            // One frame later the content object is turned off and on so its components rerun
            // their enable handling with the new children in place.
            Observable.TimerFrame(1).Subscribe(_ =>
            {
                logItemContent.gameObject.SetActive(false);
                logItemContent.gameObject.SetActive(true);
            });

            // Two frames later the list scrolls by content height minus half the viewport height,
            // floored at 0: content 1200 tall in a 400 viewport gives y 1000, content 300 in an
            // 800 viewport gives 0.
            Observable.TimerFrame(2).Subscribe(_ =>
            {
                var content = (RectTransform)logItemContent;
                var back = (RectTransform)logItemContent.parent;

                var value = content.rect.height - back.rect.height / 2;
                var pos = logItemContent.localPosition;
                pos.y = Mathf.Clamp(value, 0.0f, float.PositiveInfinity);
                logItemContent.localPosition = pos;
            });
        }

        /// <summary>
        /// 表示をリセット
        /// </summary>
        public void Reset()
        {
            // Places character id 0 on every anchor, pooling whatever else stood there.
            for (int i = 0; i < charaAnchors.Length; i++)
                SetChara(0, i);
        }

        /// <summary>
        /// メッセージを表示する
        /// </summary>
        /// <param name="data"></param>
        /// <param name="message"></param>
        void DisplayMessage(ConversationData data, string message)
        {
            // A Speed of 0 or less skips the typewriter and shows the whole message at once.
            if (data.Speed <= 0)
            {
                OnNextWait();
                return;
            }

            Dictionary<int, string> tags = new Dictionary<int, string>();
            List<int> keys = null;

            //タグの読み取り
            while (true)
            {
                // Tags are peeled from the end of the message, so each recorded index is where the
                // tag starts with all earlier tags still present. For a<b>c</b>d, </b> is stored
                // at 5 and <b> at 1, leaving acd.
                int startIndex = message.LastIndexOf("<");
                int lastIndex = message.LastIndexOf(">");

                if (startIndex < 0 || lastIndex < 0)
                {
                    break;
                }

                var str = message.Substring(startIndex, lastIndex - startIndex + 1);
                message = message.Remove(startIndex, lastIndex - startIndex + 1);

                tags.Add(startIndex, str);
                // Keys are re-sorted ascending after each tag so the tags can be reinserted left
                // to right.
                keys = tags.Keys.ToList();
                keys.Sort((x, y) => { return x - y; });
            }

            // count is the number of plain characters shown; the first tick shows none.
            int count = 0;

            // Any typewriter from the previous line is disposed so only one writes to messageText.
            if (messageUpdate != null)
                messageUpdate.Dispose();

            // Every Speed milliseconds one more plain character is revealed with the tags put
            // back. Continuing the example with count 2, ac becomes a<b>c after inserting <b> at
            // 1, and </b> at 5 lies beyond the text so it is appended, giving a<b>c</b>; tags not
            // yet reached are added at the end.
            messageUpdate = Observable.Interval(TimeSpan.FromMilliseconds(data.Speed)).Subscribe(_ =>
            {
                if (message.Length > count && !isNext)
                {
                    string showmessage = message.Substring(0, count);

                    for (int i = 0; i < tags.Count; i++)
                    {
                        string tagstr = tags[keys[i]];
                        if (showmessage.Length > keys[i])
                        {
                            showmessage = showmessage.Insert(keys[i], tagstr);
                        }
                        else
                        {
                            showmessage += tagstr;
                        }
                    }

                    messageText.text = showmessage;
                    count++;
                }
                else
                {
                    // When every plain character has been passed, or isNext is already set, the
                    // timer stops and OnNextWait shows currentMessage in full unless it already
                    // has.
                    if (messageUpdate != null)
                        messageUpdate.Dispose();

                    OnNextWait();
                }
            }).AddTo(this);
        }

        void PlayCharaEffect(ConversationData data)
        {
            // Index i of CharaIds, CharaEffects and MessagePos all describe anchor i, so the three
            // arrays are read by the same index.
            for (int i = 0; i < data.CharaIds.Length; i++)
            {
                SetChara(data.CharaIds[i], i);

                string trigger = string.Empty;

                switch ((CharaEffectType)data.CharaEffects[i])
                {
                    case CharaEffectType.None:
                        break;
                    case CharaEffectType.In:
                        charaAnims[i].SetTrigger("in");
                        break;
                    case CharaEffectType.Out:
                        charaAnims[i].SetTrigger("out");
                        break;
                    case CharaEffectType.SlideIn:
                        charaAnims[i].SetTrigger("slide_in");
                        break;
                    case CharaEffectType.SlideOut:
                        charaAnims[i].SetTrigger("slide_out");
                        break;

                    case CharaEffectType.Talk:
                        // Talk remembers this character's animator so OnNextWait can send stay
                        // when the line finishes typing.
                        talkAnim = currentCharaAnims[i];
                        trigger = "mouth_loop";
                        break;

                    default:
                        Debug.LogError("存在しないタイプです: " + data.CharaEffects[i]);
                        break;
                }

                // A placed character with no talk trigger is shown as speaking (stay) when
                // MessagePos marks its slot, otherwise grayed.
                if (currentCharaAnims[i] != null)
                {
                    if (string.IsNullOrEmpty(trigger))
                        trigger = data.MessagePos[i] ? "stay" : "gray";

                    currentCharaAnims[i].SetTrigger(trigger);
                }
            }
        }

        void PlayMessageEffect(ConversationData data)
        {
            switch ((MessageEffectType)data.MessageEffect)
            {
                case MessageEffectType.None:
                    //通常
                    break;
                case MessageEffectType.Shake:
                    // Shakes the message text for 3 seconds, starting at 20 units and stepping 30
                    // times a second.
                    SetShake(messageText.transform, 3f, 20f, 30);
                    break;
                default:
                    Debug.LogError("存在しないタイプです: " + data.MessageEffect);
                    break;
            }
        }

        void SetShake(Transform obj, float time, float pow, int frame = 30)
        {
            // A running shake is stopped first so its object returns home before the new origin is
            // captured.
            ShakeStop();

            shakeObj = obj;
            shakeObjOriginePos = obj.localPosition;
            shakeTime = time;
            shakeLimitTime = time;
            shakePow = pow;
            shakeFrame = frame;
        }

        void ShakeUpdate()
        {
            // No active shake means nothing to do; SetShake starts one and ShakeStop clears
            // shakeObj.
            if (shakeObj == null) return;

            if (shakeLimitTime <= 0)
            {
                ShakeStop();
                return;
            }

            shakeLimitTime -= Time.deltaTime;
            shakeDelay -= Time.deltaTime;

            if (0 < shakeDelay) return;

            // The next offset waits for the time left modulo 1/shakeFrame, so steps land on that
            // grid: at 30 steps a second with 1.25 s left, 1.25 mod 0.0333 is about 0.0167 s.
            shakeDelay = shakeLimitTime % (1f / shakeFrame);

            // Strength fades linearly with the time left: 20 at the start of a 3 s shake, 10 with
            // 1.5 s left, near 0 at the end.
            float pow = shakePow * (shakeLimitTime / shakeTime);

            // Each offset is taken from the original position, so offsets don't accumulate.
            var pos = shakeObjOriginePos;
            pos.x += UnityEngine.Random.Range(-pow, pow);
            pos.y += UnityEngine.Random.Range(-pow, pow);

            shakeObj.localPosition = pos;
        }

        void ShakeStop()
        {
            // Restores the exact starting position and ends the shake; does nothing if none is
            // running.
            if (shakeObj != null)
            {
                shakeObj.localPosition = shakeObjOriginePos;
                shakeObj = null;
            }
        }

        /// <summary>
        /// キャラを表示
        /// </summary>
        /// <param name="charaId"></param>
        /// <param name="posId"></param>
        void SetChara(int charaId, int posId)
        {
            //異なるキャラが同じ場所にいる場合は、古いものをPoolに戻す
            if (currentCharas[posId] != null && !currentCharas[posId].name.Contains(string.Format("Chara{0:D3}", charaId)))
            {
                // A different character is detected by name against Chara plus the three-digit id,
                // e.g. Chara007 for id 7; it is reparented to the pool, hidden, and the slot
                // cleared.
                currentCharas[posId].SetParent(charaPool);
                currentCharas[posId].gameObject.SetActive(false);
                currentCharas[posId] = null;
                currentCharaAnims[posId] = null;
            }

            //同位置に同じキャラがいる場合は何もしない
            if (currentCharas[posId] == null && charaObjs[charaId] != null)
            {
                // charaObjs holds one object per id, so placing it here reparents that object,
                // resets its local position and scale, and records it with its Animator for the
                // slot.
                var chara = charaObjs[charaId];
                chara.SetParent(charaAnchors[posId]);
                chara.localPosition = Vector3.zero;
                chara.localScale = Vector3.one;
                chara.gameObject.SetActive(true);

                currentCharas[posId] = chara;
                currentCharaAnims[posId] = chara.GetComponent<Animator>();
            }
        }

        /// <summary>
        /// 音を鳴らす
        /// </summary>
        /// <param name="data"></param>
        void PlaySound(ConversationData data)
        {
            // Each non-empty sound name is loaded through SoundManager and played, tied to this
            // object's lifetime by AddTo.
            if (!string.IsNullOrEmpty(data.Se))
            {
                SoundManager.LoadSE(data.Se).AddTo(this).Play();
            }

            if (!string.IsNullOrEmpty(data.Bgm))
            {
                SoundManager.LoadSE(data.Bgm).AddTo(this).Play();
            }
        }

        /// <summary>
        /// メインストーリーにおける広域演出
        /// </summary>
        /// <param name="title"></param>
        /// <param name="titleNum"></param>
        public void PlayStoryTitle(string title, string titleNum)
        {
            // Starts the Opening trigger and activates the title object, then writes the same
            // title and number into every title text and the chapter text.
            PlayStoryEffect(StoryTitleState.Opening);
            clearText.text = titleNum;
            for (int i = 0; i < storyTitleText.Length; i++)
            {
                storyTitleText[i].text = title;
            }

            for (int i = 0; i < storyTitleNumText.Length; i++)
            {
                storyTitleNumText[i].text = titleNum;
            }

            // Waiting one frame lets the animator enter Opening; otherwise the first observed
            // state would still be the previous one and OnNext would fire at once. The
            // subscription is stored as the controller's AutoNext and advances the conversation
            // the first time the state leaves Opening.
            Observable.TimerFrame(1).Subscribe(__ =>
            {
                SingletonMonoBehaviour<ConversationController>.Instance.AutoNext = this.ObserveEveryValueChanged(_ => storyTitleAnim.GetCurrentAnimatorStateInfo(0).shortNameHash)
                    .Where(_ => storyTitleAnim.GetCurrentAnimatorStateInfo(0).shortNameHash != Animator.StringToHash("Opening"))
                    .First()
                    .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<ConversationController>.Instance.OnNext();
                });
            });
        }

        /// <summary>
        /// 広域演出を即スキップする
        /// </summary>
        public void StopStoryTitle()
        {
            // Goes through SkipStoryEffect, so a Title state is kept and only other non-Default
            // states return to Default.
            SkipStoryEffect();
        }

        /// <summary>
        /// 下部演出時のサブタイトル演出
        /// </summary>
        public void PlayStorySubTitle(string title)
        {
            // Plays a fixed sound effect, then the Subtitle trigger, and sets the subtitle text.
            SoundManager.Instance.LoadSE("se38").Play(1.5f);

            PlayStoryEffect(StoryTitleState.SubTitle);
            subStoryTitleText.text = title;
        }

        public void PlayStoryResult(List<ItemParam> items)
        {
            // Pops the result panel up, hides every item icon, then fills the first items.Count
            // icons in order.
            SoundManager.Instance.LoadSE("se31").Play();

            storyResult.PopupAndDown(true);

            for (int i = 0; i < storyResultItems.Count; i++)
            {
                storyResultItems[i].gameObject.SetActive(false);
            }

            //プレゼントアイテムリストにデータ設定
            for (int i = 0; i < items.Count; i++)
            {
                var item = storyResultItems[i];
                var param = items[i];
                item.gameObject.SetActive(true);
                item.SetItem(param);
            }
        }

        public void StopStoryResult()
        {
            storyResult.PopupAndDown(false);
        }

        public void StoryContinue(string str)
        {
            // Sets the continue text, then the Continue effect, which also puts the last logged
            // message back into the message text.
            storyContinueText.text = str;
            PlayStoryEffect(StoryTitleState.Continue);
        }

        public void StoryClear()
        {
            PlayStoryEffect(StoryTitleState.Clear);
        }

        public void StoryTitle(string title, string titleNum)
        {
            // Unlike PlayStoryTitle, this only activates the title object, with no trigger and no
            // auto-advance.
            PlayStoryEffect(StoryTitleState.Title);

            clearText.text = titleNum;
            for (int i = 0; i < storyTitleText.Length; i++)
            {
                storyTitleText[i].text = title;
            }

            for (int i = 0; i < storyTitleNumText.Length; i++)
            {
                storyTitleNumText[i].text = titleNum;
            }
        }

        public void HideStoryTitle()
        {
            // Hides the title object and returns the animator to Default.
            storyTitleObj.SetActive(false);
            PlayStoryEffect(StoryTitleState.Default);
        }

        void PlayStoryEffect(StoryTitleState state)
        {
            // The state is stored before the trigger so SkipStoryEffect sees what is playing.
            storyTitleState = state;

            switch (storyTitleState)
            {
                case StoryTitleState.Default:
                    storyTitleAnim.SetTrigger("Default");
                    break;
                case StoryTitleState.Opening:
                    storyTitleAnim.SetTrigger("Opening");
                    storyTitleObj.SetActive(true);
                    break;
                case StoryTitleState.Title:
                    // Title sets no trigger, leaving the animator in its current state.
                    storyTitleObj.SetActive(true);
                    break;
                case StoryTitleState.SubTitle:
                    storyTitleAnim.SetTrigger("Subtitle");
                    break;
                case StoryTitleState.Continue:
                    // Continue also replaces currentMessage with the last logged message, so
                    // OnNextWait shows that text.
                    storyTitleAnim.SetTrigger("Continue");

                    //テロップを直前の文言に書き換え
                    currentMessage = SingletonMonoBehaviour<ConversationController>.Instance.Logs.Last().Message;
                    messageText.text = currentMessage;
                    break;
                case StoryTitleState.Clear:
                    storyTitleAnim.SetTrigger("Clear");
                    break;
            }
        }

        void SkipStoryEffect()
        {
            // Default and Title are left as they are; any other story state is cut back to
            // Default.
            if (storyTitleState != StoryTitleState.Default &&
                storyTitleState != StoryTitleState.Title)
            {
                PlayStoryEffect(StoryTitleState.Default);
            }
        }

        /// <summary>
        /// バックログを閉じる
        /// </summary>
        public void CloseBackLog()
        {
            // Hiding the log makes it transparent and lets clicks pass through again.
            backLogGroup.alpha = 0.0f;
            backLogGroup.blocksRaycasts = false;
        }

        public void BgHide()
        {
            //BgHideで背景画像を隠す
            background.gameObject.SetActive(false);
        }

        /// <summary>
        /// スキップを止める
        /// </summary>
        public void EndSkip()
        {
            // Turning the toggle off ends skipping, which IsSkip then reports as false.
            skipToggle.isOn = false;
        }

        public void Hide()
        {
            // Disables only the canvas; SetData enables it again unless the message contains
            // [NONE].
            canvas.enabled = false;
        }

        public void OnNextWait()
        {
            // Runs once per line: later calls before the next SetData do nothing.
            if (isNext) return;

            // The talking character returns to stay and is forgotten so the next line starts
            // clean.
            if (talkAnim != null)
            {
                talkAnim.SetTrigger("stay");
                talkAnim = null;
            }

            // The full message, tags included, replaces whatever the typewriter has shown.
            messageText.text = currentMessage;
            isNext = true;

            if (messageUpdate != null)
                messageUpdate.Dispose();
        }



        void Update()
        {
            // The shake advances every frame, independent of the typewriter timer.
            ShakeUpdate();
        }
    }
}
