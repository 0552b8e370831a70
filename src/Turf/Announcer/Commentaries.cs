/*
 * Builds a per-race list of commentary phrases from a source table read in consecutive groups of
 * three rows, picking rows at random with the race's seed. A group whose first row is the Dochu
 * comment adds three entries, rotating between its first two rows, and its first added entry also
 * goes into a second list. Every added entry is a copy of its source row with a new running index.
 * XlsxFile separately describes one voice file by name, time and text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using HorseRacing;

namespace Turf.Announcer
{
    [CreateAssetMenu(menuName = "ScriptableObject/Announcer/Commentaries")]
    [Serializable]
    public class Commentaries : ScriptableObject
    {
        /// <summary>
        /// Rows are read in consecutive groups of three by SetPhrase; only the first row of each
        /// group decides how the group is handled.
        /// </summary>
        public List<XlsxData> Source;        // 情報保持リスト           
        public List<XlsxFile> Files;

        /// <summary>
        /// レース開始時に表示系のデータがないかを調べて、ランダム決定
        /// </summary>
        public void SetPhrase(ref List<XlsxData> table, ref List<XlsxData> dochuTable)
        {
            // The seed is set only for a valid race mode, so picks follow the race's seed;
            // otherwise the generator keeps its current state.
            if (RaceManager.RaceParam.RaceMode != RaceMode.Invalid)
            {
                HorseRacing.Random.seed = RaceManager.RandomSeed;
            }

            //序文を含む各種データを取得
            table = new List<XlsxData>();
            dochuTable = new List<XlsxData>(); //道中演出だけに絞ったデータ保持用
            var count = Source.Count();
            var index = 0;
            var i = 0;
            //3件ずつ拾って、ランダムで取得する
            for (i = 0; i < count; i += 3)
            {
                // ram is the offset inside the current group, and Source[i + ram] needs that group
                // to have at least ram + 1 rows.
                var ram = HorseRacing.Random.Range(0, 2);
                if (Source[i].Comment != (int)CommentID.Dochu) // 道中以外
                {
                    table.Add(new XlsxData(index++, Source[i + ram]));
                } 
                else // 道中の場合は、どちらかが取得が確定
                {
                    // Remembers the index of the first entry this group adds, so dochuTable gets
                    // that entry and not the later two.
                    var cnttop = index;
                    table.Add(new XlsxData(index++, Source[i + ram])); //値が２回更新されてもいい
                    // The rotation only alternates between offsets 0 and 1; for example ram 1 adds
                    // rows i+1, i, i+1.
                    ram = (ram + 1) % 2;
                    table.Add(new XlsxData(index++, Source[i + ram])); //値が２回更新されてもいい
                    ram = (ram + 1) % 2;
                    table.Add(new XlsxData(index++, Source[i + ram])); //値が２回更新されてもいい
                    // dochuTable holds the same XlsxData object as table, not a separate copy,
                    // since XlsxData is a class.
                    dochuTable.Add(table[cnttop]);
                }
            }

        }
    }

    [Serializable]
    public class XlsxData
    {
        public int Index;
        public int Sequence;
        public int Comment;
        public int Condition;
        public string Text;
        public XlsxData() { }
        /// <summary>
        /// Copies every field from the source row except Index, which is replaced by the caller's
        /// running number.
        /// </summary>
        public XlsxData(int index, XlsxData data)
        {
            Index = index;
            Sequence = data.Sequence; // 場面ID
            Comment = data.Comment; // コメントID
            Condition = data.Condition; // コメント結果
            this.Text = data.Text; // テキスト
        }
    }

    [Serializable]
    public class XlsxFile // Load時のファイル参照用クラス
    {
        public string Name; //読むファイル
        public float Time; //時間
        public string Text; // テキスト
        public XlsxFile() { }
    }
}
