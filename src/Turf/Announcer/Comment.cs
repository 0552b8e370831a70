/*
 * Picks the next commentary row for the current Conditions and returns its tag-replaced text. It
 * keeps the sequence, row index and comment id between calls so Commentary can continue from the
 * last line.
 */
using Sim;
using System;
using System.Collections.Generic;

namespace Turf.Announcer
{
    public class Comment
    {
        Commentary xlsx;

        private int sequence;
        private int comment;
        private int commentIndex;

        public Comment()
        {
            this.xlsx = new Commentary();
        }

        /// <summary>
        /// A new sequence restarts at its first accepted row; otherwise the search continues after
        /// the stored row and comment id. INVALID lies past the table's end, so Get yields null and
        /// the method returns null.
        /// </summary>
        public List<Turf.Announcer.TextInf> GetComment(Conditions cond)
        {
            if (cond.Sequence != this.sequence)
            {
                this.sequence = cond.Sequence;
                this.commentIndex = this.xlsx.GetIndexNextSequence(cond);
            }
            else
            {
                cond.TableIndex = this.commentIndex;
                cond.Comment = this.comment;
                this.commentIndex = this.xlsx.GetIndexNextComment(cond);
            }

            cond.TableIndex = this.commentIndex;
            var commentData = this.xlsx.Get(this.commentIndex);
            if (commentData != null)
            {
                this.comment = commentData.Comment;
                return this.xlsx.GetStr(this.commentIndex);
            }
            return null;
        }

        class XlsxCommentDef
        {
            public XlsxCommentDef(int index, string[] str)
            {
                this.Index = index;
                this.Comment = Convert.ToInt32(str[0]);
                this.Text = str[1];
            }
            public int Index { get; set; }
            public int Comment { get; set; }
            public string Text { get; set; }
        }
    }
}
