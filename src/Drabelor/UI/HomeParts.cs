using System;

namespace Drabelor
{
    /// <summary>
    /// A banner on the home screen: the image it shows.
    /// </summary>
    [Serializable]
    public class BannerParam
    {
        public int Id;
        public string ImagePath;
    }
}
