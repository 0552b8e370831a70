using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// A line in the backlog: who said it and what.
    /// </summary>
    public class ConversationLogItemView : MonoBehaviour
    {
        [SerializeField]
        private Text charaName;
        [SerializeField]
        private Text message;

        public void Initialize(ConversationData log)
        {
            this.charaName.text = log.CharaName;
            this.message.text = log.Message;
        }
    }
}
