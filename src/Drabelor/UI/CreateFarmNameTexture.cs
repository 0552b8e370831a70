using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// Makes the texture of the farm's name for the sign in the 3D farm, from the name text.
    /// </summary>
    public class CreateFarmNameTexture : MonoBehaviour
    {
        [SerializeField]
        private TextMesh farmName;

        public Texture2D Texture { get; private set; }

        public void initialize()
        {
            this.Texture = new Texture2D(256, 64) { name = this.farmName.text };
            Debug.Log("CreateFarmNameTexture: made the texture of " + this.farmName.text);
        }
    }
}
