using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// A horse's row in a list, known by the horse's id.
    /// </summary>
    public class HorseListItemView : MonoBehaviour
    {
        public int Id { get; set; }
    }
}
