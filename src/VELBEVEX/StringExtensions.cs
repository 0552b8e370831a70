namespace VELBEVEX
{
	public static class StringExtensions
	{
		/// <summary>
		/// Joins two URL parts with one '/' between them: "http://host/a/" and "/b" give
		/// "http://host/a/b". A null or empty part leaves the other as it is.
		/// </summary>
		public static string UrlCombine(this string baseUrl, string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return baseUrl;
			}
			if (string.IsNullOrEmpty(baseUrl))
			{
				return path;
			}
			return baseUrl.TrimEnd('/') + "/" + path.TrimStart('/');
		}
	}
}
