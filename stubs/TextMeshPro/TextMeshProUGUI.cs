// Stand-in for TextMeshPro (TMPro), not its code: the UI text component the game writes to.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;
    }
}
