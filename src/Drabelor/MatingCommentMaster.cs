/*
 * Defines a ScriptableObject asset, created from the editor's asset menu, that stores an ordered
 * list of MatingCommentData records. Each record carries a priority, a name, a comment text, an
 * integer type and a string array of values. Properties wrap the serialized private fields so the
 * Inspector can edit them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Drabelor
{
    [System.Serializable]
    public class MatingCommentData
    {
        /// <summary>
        /// Private fields marked SerializeField are what Unity saves in the asset; the properties
        /// below only expose them to code.
        /// </summary>
        [SerializeField] private int priority;
        [SerializeField] private string name;
        [SerializeField] private string comment;
        [SerializeField] private int type;
        [SerializeField] private string[] values;

        public int Priority { get { return priority; } set { priority = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string Comment { get { return comment; } set { comment = value; } }
        public int Type { get { return type; } set { type = value; } }
        public string[] Values { get { return values; } set { values = value; } }
    }

    [CreateAssetMenu(menuName = "ScriptableObject/MatingCommentMaster")]
    [System.Serializable]
    public class MatingCommentMaster : ScriptableObject
    {
        /// <summary>
        /// Initialized inline, so a newly created asset starts with an empty list rather than null.
        /// The getter returns this same list, so callers can modify the stored entries.
        /// </summary>
        [SerializeField]
        private List<MatingCommentData> datas = new List<MatingCommentData>();

        public List<MatingCommentData> Datas { get { return datas; } }
    }
}
