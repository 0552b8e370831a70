/*
 * Turns a comma-separated tag string from a commentary line into an ordered list of TextInf
 * pieces. Tags starting with "$" go straight to Voice.Find. Any other tag is tried first as a
 * horse reference resolved through the Selector, then as a fixed tag such as title, going, finish
 * time, position or margin. Each horse name added sets that horse's bit in FlagsMarkedRead, which
 * keeps accumulating across calls, since nothing here clears it after construction. TextInf
 * carries the display text, file name, length and an optional sound value.
 */
using HorseRacing;
using System;
using System.Collections.Generic;
using System.Linq;
using Turf.Common;
using UnityEngine;

namespace Turf.Announcer
{
    public class TagData
    {
        Selector selector;              //馬情報を保持

        /// <summary>
        /// Bit mask of horse indices whose names were added. C# masks an int shift count to five
        /// bits, so index 32 would set bit 0 again.
        /// </summary>
        public int FlagsMarkedRead;

        public TagData(Selector sel)
        {
            selector = sel;
            FlagsMarkedRead = 0;
        }

        /// <summary>
        /// コメント内に含まれる文章の用途を置き換えて、文字列リストを作成
        /// </summary>
        public List<TextInf> Replace(string str)
        {
            /// タグ解析コードを登録
            string[] tagList = str.Split(',');

            var texts = new List<TextInf>();

            // Tags are not trimmed. In "a, b" the second tag is " b", which matches nothing and
            // adds nothing, like any unknown tag.
            for (var i = 0; i < tagList.Length; ++i)
            {
                // 変換したタグの表現を取得
                if (tagList[i].StartsWith("$"))
                {
                    texts.Add(Voice.Find(tagList[i]));
                    continue;
                }

                texts.AddRange(replace(tagList[i]));
            }
            return texts;
        }

        /// <summary>
        /// Static, so it is shared by every TagData and built on first use; its values are the case
        /// numbers in the switch below.
        /// </summary>
        static Dictionary<string, int> horseNameTags;
        /// <summary>
        /// タグの指し示す馬名情報
        /// </summary>
        private List<TextInf> replaceHorseName(ref string str)
        {
            List<TextInf> list = new List<TextInf>();
            bool isA = true;
            int index = -1;
            if (str != null)
            {
                if (horseNameTags == null)
                {
                    // Tags ending in "b" select the HorseNameB clip and the others HorseNameA. r2b
                    // and r3b exist only in the B form.
                    horseNameTags = new Dictionary<string, int>(21) {
                        {"t",       0 },
                        {"tb",      1 },
                        {"ti",      2 },
                        {"to",      3 },
                        {"1",       4 },
                        {"2",       5 },
                        {"1b",      6 },
                        {"2b",      7 },
                        {"user",    8 },
                        {"userb",   9 },
                        {"fav1",    10},
                        {"fav1b",   11},
                        {"r1",      12},
                        {"r1b",     13},
                        {"r2b",     14},
                        {"r3b",     15},
                        {"fast3",   16},
                        {"spurt1",  17},
                        {"fine1",   18},
                        {"fine2",   19},
                        {"late",    20},
                    };
                }
                int key;
                if (horseNameTags.TryGetValue(str, out key))
                {
                    switch (key)
                    {
                        case 0: index = selector.TargetHorse; break;
                        case 1: index = selector.TargetHorse; isA = false; break;
                        case 2: index = selector.TargetHorseInside; break;
                        case 3: index = selector.TargetHorseOutside; break;
                        case 4: index = selector.OrderHorses[0].horseNo; break;
                        case 5: index = selector.OrderHorses[1].horseNo; break;
                        case 6: index = selector.OrderHorses[0].horseNo; isA = false; break;
                        case 7: index = selector.OrderHorses[1].horseNo; isA = false; break;
                        // When there is no user horse, meaning UserHorseIndex is negative, the
                        // favorite horse is named instead.
                        case 8: index = selector.UserHorseIndex >= 0 ? selector.UserHorseIndex : selector.FavoriteHorseIndex; break;
                        case 9: index = selector.UserHorseIndex >= 0 ? selector.UserHorseIndex : selector.FavoriteHorseIndex; isA = false; break;
                        case 10: index = selector.FavoriteHorseIndex; break;
                        case 11: index = selector.FavoriteHorseIndex; isA = false; break;
                        case 12: index = selector.OrderArrival[0]; break;
                        case 13: index = selector.OrderArrival[0]; isA = false; break;
                        case 14: index = selector.OrderArrival[1]; isA = false; break;
                        case 15: index = selector.OrderArrival[2]; isA = false; break;
                        case 16: index = selector.FastestHorseIndex; break;
                        case 17: index = selector.SpurtHorseIndex; break;
                        case 18: index = selector.FineStartIndices[0]; break;
                        case 19: index = selector.FineStartIndices[1]; break;
                        case 20: index = selector.PoorStartIndices[0]; break;
                    }
                }
            }

            // index stays -1 for a null or unknown tag, and also when the Selector gives a
            // negative index. The empty list then sends replace on to the fixed tags.
            if (index >= 0)
            {
                if (isA)
                {
                    list.Add(Voice.HorseNameA[index]);
                }
                else
                {
                    list.Add(Voice.HorseNameB[index]);
                }
                // For example, horse index 3 sets bit value 8.
                this.FlagsMarkedRead |= 1 << index;
            }

            return list;
        }

        /// <summary>
        /// タグの指し示す肩書情報
        /// </summary>
        private List<TextInf> replace(string str)
        {
            // Horse names are tried first, so a fixed tag name must never also be a horseNameTags
            // key.
            List<TextInf> listHorse = replaceHorseName(ref str);
            // A horse tag whose index resolves to -1 returns empty here and then matches no fixed
            // case, so it adds nothing.
            if (listHorse.Any())
            {
                return listHorse;
            }

            List<TextInf> list = new List<TextInf>();

            switch (str)
            {
                case "title":
                    {
                        list.Add(Voice.Title);
                        break;
                    }
                case "going":
                    {
                        list.Add(Voice.Going);
                        break;
                    }
                case "ftime":
                    {
                        list.AddRange(Voice.FinishTime); //時間出力
                        break;
                    }
                case "bante":
                    {
                        // The position and margin clips are looked up from the Selector's current
                        // target order and margin number.
                        list.Add(Voice.Bante(selector.TargetOrder));
                        break;
                    }
                case "bashin":
                    {
                        list.Add(Voice.Bashin(selector.NumberBashin));
                        break;
                    }
                case "p": //Ponit
                    {
                        // Adds a comma mark as display text with zero length. nbsp below does the
                        // same with a space.
                        list.Add(new TextInf("、", 0f));
                        break;
                    }
                case "nbsp":
                    {
                        list.Add(new TextInf(" ", 0f));
                        break;
                    }
            }

            return list;
        }
    }

    /// <summary>
    /// One piece of spoken or displayed commentary: display text, voice file name, clip length and
    /// an optional sound value.
    /// </summary>
    public class TextInf
    {
        public string Filename; //文章
        public float Length;    //音声フレ－ムの尺
        public string Text; //コメント用
        public int? Sound; //サウンド使用情報

        // コンストラクタ
        public TextInf() : this(string.Empty, 1f) { }

        // コンストラクタ
        public TextInf(string name, float time = 1f)
        {
            // Filename stays empty, so this piece carries only display text.
            Text = name;
            Filename = string.Empty;
            Length = time;
            Sound = null;
        }

        // コンストラクタ
        public TextInf(string name, string file, float time = 1f)
        {
            Text = name;
            Filename = file;
            Length = time;
            Sound = null;
        }

        // コンストラクタ
        public TextInf(XlsxFile file)
        {
            // Takes text, file name and length from a loaded file entry; Sound stays null, as in
            // every constructor here.
            Text = file.Text;
            Filename = file.Name;
            Length = file.Time;
            Sound = null;
        }
    }
}
