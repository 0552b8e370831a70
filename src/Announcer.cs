/*
 * Drives the live race commentary. Each frame Update asks the Sequencer for the next lines once
 * the previous ones are typed and their time has run out. PutComment appends the lines' text to a
 * buffer and queues their voice clips, and the coTextUpdate coroutine moves that buffer into the
 * on-screen Text. SetUp must run before StartLiveComment, because Update and the coroutine use the
 * racing class, sequencer and conditions that SetUp creates. timeRemaining is shared by Update,
 * PutComment, Clear and the closing coroutine, and it also drives the mouth animation.
 */
using Turf.Announcer;
using Sim;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Announcer : MonoBehaviour
{
    /// <summary>
    /// Text waiting to be typed out; putComment fills it and coTextUpdate drains it.
    /// </summary>
    private string commentBuffer = string.Empty;
    public float SkipTime { get; private set; }

    [SerializeField]
    private bool isMuteSounds;
    private IRacing racingClass;
    [SerializeField]
    private Turf.Announcer.Courses course;
    [SerializeField]
    private Turf.Announcer.Commentaries commentaries;
    [SerializeField]
    private Turf.Announcer.VoiceFiles voiceFiles;
    /// <summary>
    /// Voice clip ids waiting to play; Update starts one only when the player is idle, so clips
    /// play in order without overlapping.
    /// </summary>
    private Queue<int> voiceQueue = new Queue<int>();


    private Turf.Announcer.Sequencer sequence;
    private Turf.Announcer.Conditions cond;

    public bool IsEnd { get; set; }
    private bool isStartableRace = false;
    private bool isStartableLiveComment = false;
    [SerializeField]
    private Text commentText = null;
    [SerializeField]
    private Animator commentAnimator = null;

    /// <summary>
    /// Marks the race as startable and drops pending text, time and voice so commentary resumes
    /// from the current state, then returns SkipTime.
    /// </summary>
    public float DoSkip()
    {
        isStartableRace = true;
        Clear();
        return SkipTime;
    }
    public void Clear()
    {
        commentText.text = commentBuffer = string.Empty;
        timeRemaining = 0.0f;
        voiceQueue.Clear();
    }
    /// <summary>
    /// True only once the sequence or the closing coroutine has ended and the coroutine is no
    /// longer typing, so the last line finishes on screen first.
    /// </summary>
    public bool IsCompleted()
    {
        if (IsEnd || sequence.IsEnd)
        {
            if (isInComment == false)
                return true;
        }
        return false;
    }
    public bool IsStartableRace()
    {
        if (isStartableRace)
            return true;
        return false;
    }
    public bool IsCloseRace { get { return this.sequence.IsCloseRace; } }
    void Awake()
    {
        // A voice volume of exactly zero mutes; Update then never dequeues voice ids, though
        // PutComment still adds their clip lengths to the timing.
        this.isMuteSounds = GameOptions.VoiceVolume.Value == 0.0f;
    }

    void OnDestroy()
    {
        Turf.Announcer.Voice.Clear();
        Destroy(SingletonMonoBehaviour<VoicePlayer>.Instance.gameObject);
    }

    public void SetUp(Racing racingClass)
    {
        this.racingClass = racingClass;
        int remaingHomeStretch = this.course.GetRemainHomeStretch();
        int raceDistance = Turf.RaceManager.RaceParam.Distance;
        Turf.Announcer.Voice.PreInitialize(voiceFiles);
        Turf.Announcer.Voice.Commentaries = commentaries;
        // SkipTime is the top horse's time at the start of the home stretch, which is the race
        // distance minus the stretch's remaining length.
        this.SkipTime = RacingUtil.GetTopHorseTimeAtPathDistance(raceDistance - remaingHomeStretch);
        // Milestones are distances from the start. A race of 2000 with 400 remaining at the home
        // stretch gives DistanceHomeStretch 1600, and DistanceFinal is always 200 before the
        // finish.
        var seqCond = new Turf.Announcer.Sequencer.SequenceCondition()
        {
            Distance34Corner = Turf.RaceManager.RaceParam.Distance - this.course.GetRemain34Corner(),
            DistanceHomeStretch = Turf.RaceManager.RaceParam.Distance - this.course.GetRemainHomeStretch(),
            DistanceFinal = Turf.RaceManager.RaceParam.Distance - 200,
            DistanceFinish = Turf.RaceManager.RaceParam.Distance,
        };
        this.sequence = new Turf.Announcer.Sequencer(seqCond);
        this.cond = new Turf.Announcer.Conditions();
        this.cond.RacingClass = racingClass;
        this.Clear();
        this.IsPause = false;
    }
    public void StartLiveComment()
    {
        this.isStartableLiveComment = true;
        this.timeRemaining = 0.0f;
        this.StartCoroutine("coTextUpdate");
    }
    public void StartRace()
    {
    }
    /// <summary>
    /// isAfterTheRace stops Update from picking more lines (the typing coroutine clears
    /// isInComment while the buffer is empty). The component waits for the voice, then the
    /// leftover text time, then a 3 second hold before IsEnd.
    /// </summary>
    IEnumerator afterTheRaceComment()
    {
        this.isAfterTheRace = true;
        this.isInComment = true;
        if (!this.isMuteSounds)
            while (SingletonMonoBehaviour<VoicePlayer>.Instance.IsPlaying)
                yield return null;

        // Leftover time may already be zero or negative, in which case only the 3 second hold
        // remains.
        if (this.timeRemaining > 0.0f)
            yield return new WaitForSeconds(this.timeRemaining);
        yield return new WaitForSeconds(3.0f);
        this.isInComment = false;
        this.IsEnd = true;
    }

    private bool isInComment = false;
    private bool isAfterTheRace = false;
    private float current = 0;
    private float timeRemaining;
    protected void Update()
    {
        if (!this.isStartableLiveComment)
            return;

        if (this.IsPause)
            return;

        // Time left for the current lines counts down every frame and may go negative; PutComment
        // resets it to zero before summing new lengths.
        var dt = Time.deltaTime;
        this.timeRemaining -= dt;


        if (!isMuteSounds)
        {
            if (!SingletonMonoBehaviour<VoicePlayer>.Instance.IsPlaying && this.voiceQueue.Count > 0)
            {
                SingletonMonoBehaviour<VoicePlayer>.Instance.Play(this.voiceQueue.Dequeue());
            }
        }

        // The mouth loops while the lines still have time and closes once it runs out. The flag
        // fires each trigger only on a change, and the opposite trigger is reset so a stale one
        // cannot fire later.
        if (this.timeRemaining > 0.0f)
        {
            if (!this.isPlayingCommentAnimator)
            {
                this.isPlayingCommentAnimator = true;
                this.commentAnimator.ResetTrigger("mouth_close");
                this.commentAnimator.SetTrigger("mouth_loop");
                this.commentAnimator.speed = 1.5f;
            }
        }
        else
        {
            if (this.isPlayingCommentAnimator)
            {
                this.isPlayingCommentAnimator = false;
                this.commentAnimator.ResetTrigger("mouth_loop");
                this.commentAnimator.SetTrigger("mouth_close");
            }
        }

        // A new line is picked only when the previous one is fully typed (isInComment false) and
        // its spoken or text time has elapsed.
        if (!this.IsEnd && !this.isAfterTheRace && !this.isInComment && timeRemaining <= 0.0f)
        {
            // Until the race may start, the leader distance is passed as -1.
            float firstHorseDistance = -1.0f;
            if (this.isStartableRace == true)
                firstHorseDistance = this.racingClass.GetFirstHorseDistance();

            this.cond.Horses = racingClass.GetHorseDistanceArray();
            this.cond.Distance = firstHorseDistance;
            this.cond.Time = racingClass.CurrentTime;
            // Read before Next, which may advance the sequence, so it tells whether the line just
            // requested came from sequence 80.
            bool isLastComment = (sequence.Current == 80);
            // PutComment prefixes a newline to any non-null list, so an empty result means Next
            // returned null and the current sequence has nothing more to say.
            if (this.PutComment(this.sequence.Next(this.cond)).Length == 0)
            {
                // Running out of lines in sequence 10 is what allows the race to start.
                if (sequence.Current == 10)
                    this.isStartableRace = true;

                if (isLastComment)
                    this.StartCoroutine(this.afterTheRaceComment());
            }
        }
    }
    /// <summary>
    /// Concatenates the parts' text and sums their durations. It uses the clip length from
    /// VoicePlayer for a part with a sound and the part's own Length otherwise; a 2.5 clip plus a
    /// silent part of 1.0 gives 3.5 before the next line.
    /// </summary>
    public string PutComment(List<Turf.Announcer.TextInf> inf)
    {
        this.timeRemaining = 0.0f;
        if (inf != null)
        {
            var txt = string.Empty;
            for (int index = 0; index < inf.Count; index++)
            {
                txt += inf[index].Text;
                if (inf[index].Sound != null)
                {
                    voiceQueue.Enqueue(inf[index].Sound.Value);
                    this.timeRemaining += SingletonMonoBehaviour<VoicePlayer>.Instance.Length(inf[index].Sound.Value);
                }
                else
                {
                    this.timeRemaining += inf[index].Length;
                }
            }
            txt = "\n" + txt;
            this.putComment(txt);
            return txt;
        }

        return string.Empty;
    }
    private void putComment(string s)
    {
        if (s.Length == 0)
        {
            return;
        }

        this.commentBuffer += s;
    }

    public bool IsPause { get; set; }
    /// <summary>
    /// Types commentBuffer into commentText and sets isInComment while doing so; Update and
    /// IsCompleted read that flag.
    /// </summary>
    IEnumerator coTextUpdate()
    {
        WaitForSeconds wait = new WaitForSeconds(0.02f);
        while (true)
        {
            if (this.commentBuffer.Length == 0)
            {
                this.isInComment = false;
                yield return null;
                continue;
            }
            this.isInComment = true;

            // The height limit is four lines: font size times one plus line spacing, times four.
            // For example, size 20 with spacing 0.5 gives 120.
            var h_max = this.commentText.font.fontSize * (1.0f + this.commentText.lineSpacing);
            h_max *= 4;
            // Old text is cut from the front until it fits. A leading '<' cuts through the first
            // '>' and then through the next one, so "<b>ab</b>cd" becomes "ab</b>cd" and then
            // "cd", removing the tagged span whole.
            while (this.commentText.preferredHeight > h_max)
            {
                if (this.commentText.text[0] == '<')
                {
                    var index = 1 + this.commentText.text.IndexOf(">");
                    this.commentText.text = this.commentText.text.Remove(0, index);
                    index = 1 + this.commentText.text.IndexOf(">");
                    this.commentText.text = this.commentText.text.Remove(0, index);
                }
                else
                {
                    this.commentText.text = this.commentText.text.Remove(0, 1);
                }
            }

            // Trimming still runs while paused; only typing waits.
            if (this.IsPause)
            {
                yield return null;
                continue;
            }

            // Typing mirrors the trim: a tagged span goes across in one step with both tags, and
            // any other character goes one per 0.02 s wait.
            while (this.commentBuffer.Length > 0)
            {
                if (this.commentBuffer[0] == '<')
                {
                    var index = 1 + this.commentBuffer.IndexOf(">");
                    this.commentText.text += this.commentBuffer.Substring(0, index);
                    this.commentBuffer = this.commentBuffer.Remove(0, index);
                    index = 1 + this.commentBuffer.IndexOf(">");
                    this.commentText.text += this.commentBuffer.Substring(0, index);
                    this.commentBuffer = this.commentBuffer.Remove(0, index);
                }
                else
                {
                    this.commentText.text += this.commentBuffer[0];
                    this.commentBuffer = this.commentBuffer.Remove(0, 1);
                }
                yield return wait;
            }
        }
    }

    private bool isPlayingCommentAnimator;
}
