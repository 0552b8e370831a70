/*
 * Searches the table loaded by Voice.Initialize for the next row to read, each search returning
 * the first row Selector accepts, or INVALID. Within a sequence, GetIndexNextComment first tries
 * an interruption from the dochu table for a horse not yet read, tracked as bits in the tag data's
 * FlagsMarkedRead. Otherwise it moves to a later row with a higher comment id. Results are row
 * Index values, which Get and GetStr then use as list positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sim;

namespace Turf.Announcer
{
    public class Commentary
    {
        Selector selector;
        private TagData tag;
        /// <summary>
        /// Means no row was found; it exceeds any list position, so Get returns null for it.
        /// </summary>
        public const int INVALID = 0x7FFFFFFF;
        private List<XlsxData> table;
        private List<XlsxData> dochuTable;
        private Queue<int> dochuPastIndices = new Queue<int>();

        public Commentary()
        {
            this.selector = new Selector();
            this.tag = new TagData(selector);
            Voice.Initialize(ref this.table, ref this.dochuTable);
        }

        public XlsxData Get(int index)
        {
            if (index < this.table.Count())
                return this.table[index];

            return null;
        }

        public List<TextInf> GetStr(int index)
        {
            return this.tag.Replace(this.table[index].Text);
        }
        /// <summary>
        /// A row must share the sequence, have a larger comment id and a larger Index than the
        /// current ones, and pass the selector.
        /// </summary>
        public XlsxData GetNext(Conditions cond)
        {
            for (int index = 0; index < this.table.Count(); index++)
            {
                if (table[index].Sequence == cond.Sequence && table[index].Comment > cond.Comment && table[index].Index > cond.TableIndex)
                {
                    if (selector.Decision(cond, table[index]))
                    {
                        return table[index];
                    }
                }
            }
            return null;
        }
        private int getIndexDochu(Conditions cond)
        {
            for (int index = 0; index < this.dochuTable.Count(); index++)
            {
                if (dochuTable[index].Index > cond.TableIndex)
                {
                    if (selector.Decision(cond, dochuTable[index]))
                    {
                        return dochuTable[index].Index;
                    }
                }
            }
            return Commentary.INVALID;
        }
        /// <summary>
        /// Counts set bits by clearing the lowest one each pass; 0b1011 takes three passes and
        /// gives 3.
        /// </summary>
        int bitCount(int n)
        {
            var count = 0;
            while (n != 0)
            {
                count++;
                n &= (n - 1);
            }
            return count;
        }
        private int interruptDochu(Conditions cond)
        {
            if (cond.Sequence == 30)
                cond.TargetOrder = 0;

            // Comment ids 70 and 120 are handled as the dochu comment.
            if (cond.Comment == 70 || cond.Comment == 120)
            {
                cond.Comment = (int)CommentID.Dochu;
            }
            if (cond.Comment == (int)CommentID.Dochu)
            {
                for (int index = 0; index < cond.Horses.Length; index++)
                {
                    // Once the read count exceeds Horses.Length - 1, so that every horse has been
                    // read, it falls back to the sequence's first accepted row.
                    if (bitCount(this.tag.FlagsMarkedRead) > (cond.Horses.Length - 1))
                    {
                        cond.TableIndex = this.GetIndexNextSequence(cond);
                        break;
                    }

                    // Each horse is keyed by bit 1 << horseNo; horses already read are skipped, in
                    // array order.
                    var bit = 1 << cond.Horses[index].horseNo;
                    if (bit == (this.tag.FlagsMarkedRead & bit))
                        continue;

                    // Each horse searches the dochu table from its first row, with TargetOrder set
                    // to the horse's position in Horses.
                    cond.TableIndex = this.dochuTable.ElementAt<XlsxData>(0).Index;
                    cond.TargetOrder = index;
                    var dochuIdx = this.getIndexDochu(cond);
                    if (dochuIdx != Commentary.INVALID)
                    {
                        this.tag.FlagsMarkedRead |= bit;

                        // The offset is this index's past count modulo 2. First use returns
                        // dochuIdx, a second use within the history returns dochuIdx + 1, and a
                        // third returns dochuIdx again.
                        var offset = 0;
                        if (this.dochuPastIndices.Contains(dochuIdx))
                        {
                            offset = this.dochuPastIndices.Count(item => item == dochuIdx) % 2;
                        }

                        // Dequeue runs only when more than four entries are held, so the history
                        // keeps at most five.
                        if (this.dochuPastIndices.Count > 4)
                        {
                            this.dochuPastIndices.Dequeue();
                        }
                        this.dochuPastIndices.Enqueue(dochuIdx);

                        return dochuIdx + offset;
                    }
                }

                // With no line picked and the current row at comment 90, it targets the first
                // horse not yet read. No row at all (INVALID) picks nothing.
                if (Get(cond.TableIndex)?.Comment == 90)
                {
                    for (int index = 0; index < cond.Horses.Length; index++)
                    {
                        var bit = 1 << cond.Horses[index].horseNo;
                        if (bit == (this.tag.FlagsMarkedRead & bit))
                            continue;

                        cond.TargetOrder = index;
                        break;
                    }
                    return cond.TableIndex;
                }
            }
            return Commentary.INVALID;
        }
        public int GetIndexNextSequence(Conditions cond)
        {
            for (int index = 0; index < this.table.Count(); index++)
            {
                if (table[index].Sequence == cond.Sequence)
                {
                    if (selector.Decision(cond, table[index]))
                    {
                        return table[index].Index;
                    }
                }
            }
            return Commentary.INVALID;
        }
        public int GetIndexNextComment(Conditions cond)
        {
            // TargetOrder starts at 0 for every search; interruptDochu may change it.
            cond.TargetOrder = 0;

            int intruptCommentIndex = interruptDochu(cond);
            if (intruptCommentIndex != Commentary.INVALID)
            {
                return intruptCommentIndex;
            }

            XlsxData xlsx = GetNext(cond);
            if (xlsx != null)
            {
                // A row with comment id 110 clears every read flag, so all horses can be read
                // again.
                if (xlsx.Comment == 110)
                    tag.FlagsMarkedRead = 0;

                return xlsx.Index;
            }
            return Commentary.INVALID;
        }
    }
}
