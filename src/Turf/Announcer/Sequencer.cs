/*
 * Tracks the commentary scene as a numeric ID and moves it forward as the race distance grows,
 * using the distance thresholds given at construction. Each call to Next chooses the scene for the
 * current distance, writes it onto the conditions and asks Comment for a line. When no line comes
 * back, the scene moves along the seqtext chain. The close-finish flag is computed once in the
 * constructor from RaceManager's recorded results, so those results must exist before a Sequencer
 * is built. Once the scene reaches 70 or above, distance no longer changes it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using HorseRacing;
using System.Runtime.InteropServices;
using Turf.Common;
using DG.Tweening;

namespace Turf.Announcer
{
    public class Sequencer
    {
        /// <summary>
        /// シーケンスに渡す情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SequenceCondition
        {
            public float Distance34Corner { get; set; }
            public float DistanceHomeStretch { get; set; } // 直線前半からの距離
            public float DistanceFinal { get; set; }       // 直線後半からの距離
            public float DistanceFinish { get; set; }        // 残距離
        }

        private SequenceCondition condition;        //条件検索で使用
        private Comment comment;                    //状況をコメントに受け渡す

        public Sequencer(SequenceCondition cond)
        {
            condition = cond;
            // Starts at 10, the race introduction, and moves to 20 once a distance of zero or more
            // is seen.
            Current = 10;

            comment = new Comment();
            // Computed once here, so the running record must already hold finish times and orders.
            IsCloseRace = isCloseRace();
        }

        /// <summary>
        /// 場面マスター
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NextSeq
        {
            public int Next { get; set; }            // 次の場面ID
            public string Text { get; set; }         // 場面名
        }

        public int Current { get; set; }
        public bool IsCloseRace { get; set; }
        public bool IsEnd { get; set; }

        private bool isBetween(float val, float low, float high)
        {
            return val >= low && val <= high;
        }

        private int getJumpSequence(float distance)
        {
            var distFin = condition.DistanceFinish;
            var distFinal = condition.DistanceFinal;
            // Splits the straight at 50 below DistanceFinal. With HomeStretch 1400, Final 1500 and
            // Finish 1600, a distance of 1420 gives 50, 1460 gives 55, 1550 gives 60 and 1600
            // gives 70.
            var fastStretch = condition.DistanceFinal - 50f;
            var distHome = condition.DistanceHomeStretch;
            var dist34 = condition.Distance34Corner;

            // ゴール後 余韻シーケンスが決定している場合更新しない
            if (Current >= 70)
            {
                return Current;
            }

            // Checks run from the goal backwards, so at a shared inclusive boundary the later
            // scene wins: 1500 gives 55, not 50.
            if (distance >= distFin)      // ゴール
            {
                return 70;
            }
            else if (distance > distFinal)  // 直線終盤
            {
                return 60;
            }
            else if (isBetween(distance, fastStretch, distFinal))  //直線中盤
            {
                return 55;
            }
            else if (isBetween(distance, distHome, fastStretch))  //直線前半
            {
                return 50;
            }
            else if (isBetween(distance, dist34, distHome))  //4コーナー～直線前半
            {
                return 40;
            }

            // No range matched, which means the distance is before the 3-4 corner distance. From
            // 20 onward the current scene is kept, so the race-in-progress scene 30 isn't reset to
            // 20.
            if (Current >= 20)
            {
                return Current; //switch文のdefault　代わりに現在の値を渡す
            }

            // Only the intro scene (10) gets here; a negative distance keeps it in the intro.
            if (distance >= 0)  //距離ががスタート地点以降
            {
                return 20;
            }
            return Current;
        }

        /// <summary>
        /// 接戦シーケンスかどうか
        /// </summary>
        private bool isCloseRace()
        {
            // ユーザー馬の馬番
            int userHorseIdx = -1;
            // 一着馬の馬番
            int firstHorseIndex = 0;

            // 馬番を特定
            for (int i = 0; i < RaceManager.RaceParam.HorseNum; i++)
            {
                // If several horses are marked as the user's, the last one wins; if no horse is
                // ranked first, index 0 is used as the winner.
                if (RaceManager.HorseParams[i].UserHorse)
                {
                    userHorseIdx = i;
                }
                if (RaceManager.RunningRecord.GetHorseOrder(i) == (int)Rank.First)
                {
                    firstHorseIndex = i;
                }
            }
            // ユーザ馬がいなければ通過
            if (userHorseIdx < 0)
            {
                return false;
            }

            //一着馬とゴールタイムで0.034、鼻差以上離れていなかったら接戦！
            var firstTime = RaceManager.RunningRecord.GetFinishTime(firstHorseIndex);
            var usTime = RaceManager.RunningRecord.GetFinishTime(userHorseIdx);
            // The difference is signed, so any time not more than 0.034 behind the winner passes.
            if (usTime - firstTime < 0.034f)
            {
                // 鼻差ギリギリ取得
                var orders = RaceManager.RunningRecord.GetAllHorseOrder();
                var margins = RaceManager.RunningRecord.GetAllHorseMargin();
                for (int i = 0; i < RaceManager.RaceParam.HorseNum; i++)
                {
                    // Close only if the winner's recorded margin is no more than the Hana margin
                    // ID, compared as integers.
                    if (orders[i] == (int)Rank.First && margins[i] <= (int)MarginId.Hana)  //2番目のウマで鼻差
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// One entry of the scene chain: Id, the scene to fall back to when no comment is found,
        /// and a title.
        /// </summary>
        private class SeqText
        {
            public SeqText(int id, int next, string title)
            {
                Id = id;
                Next = next;
                Title = title;
            }

            public int Id { get; set; }
            public int Next { get; set; }
            public string Title { get; set; }
        }

        //シーンIDと次のID,コメント
        private List<SeqText> seqtext = new List<SeqText>()
        {
            new SeqText( 10, 10, "[ C10 ]：レース紹介"),
            new SeqText( 20, 30, "[ C20 ]：スタート"),
            new SeqText( 30, 30, "[ C30 ]：道中"),
            new SeqText( 40, 40, "[ C40 ]：3-4コーナー"),
            new SeqText( 50, 50, "[ C50 ]：直線前半"),
            new SeqText( 55, 55, "[ C55 ]：直線中盤[実況なし]"),
            new SeqText( 60, 60, "[ C60 ]：直線後半"),
            new SeqText( 70, 80, "[ C70 ]：ゴール"),
            new SeqText( 80, 80, "[ C80 ]：余韻")
        };

        /// <summary>
        /// コメント登録：コメントと状態はイコールでない
        /// </summary>
        public List<TextInf> Next(Conditions cond)
        {
            // ゴールまでのシーン設定
            int jump = getJumpSequence(cond.Distance);
            // First throws if jump is not an Id in seqtext. Every value getJumpSequence returns is
            // either a listed ID or Current, so Current must stay one of them.
            var nseq = seqtext.Where(s => s.Id == jump).First();
            if (jump != Current)
            {
                Current = jump;
            }

            // The scene is set on the conditions before GetComment, so the comment lookup uses the
            // scene for this distance.
            cond.Sequence = Current;

            // Idx=自分の状態コメント種類IDを提出
            var com = comment.GetComment(cond);

            // コメント無しで次シーンに移動しないと余韻シーン入りかねはつレースに入れない
            if ((com == null) && (Current != nseq.Next))
            {
                // Steps two links along the chain. At 20, the entry's Next is 30, whose entry has
                // Next 30, so Current becomes 30. At 70, it goes to 80, unless the race is close.
                nseq = seqtext.Where(s => s.Id == nseq.Next).First();
                // In a close race the sequence ends at the goal scene without entering 80, and
                // null is returned instead of a comment list.
                if (IsCloseRace && Current == 70)
                {
                    IsEnd = true;
                    return null;
                }
                Current = nseq.Next;
            }
            return com;
        }
    }

}
