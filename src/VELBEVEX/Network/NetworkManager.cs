using UnityEngine;

namespace VELBEVEX.Network
{
	/// <summary>
	/// Runs the API calls and holds the session. The server address comes from the
	/// VELBEVEX.Network.Config settings asset in Resources unless it is set.
	/// </summary>
	public class NetworkManager : SingletonMonoBehaviour<NetworkManager>
	{
		public const string ConfigName = "VELBEVEX.Network.Config";

		private static string serverAddress;

		public static string ServerAddress
		{
			get { return serverAddress ?? (serverAddress = Resources.Load<NetworkConfig>(ConfigName).ServerAddress); }
			set { serverAddress = value; }
		}

		public static float TimeOutSeconds
		{
			get { return Resources.Load<NetworkConfig>(ConfigName).TimeOutSeconds; }
		}

		/// <summary>
		/// The session of the logged-in user; sent with each call while set.
		/// </summary>
		public static string SessionId { get; set; }

		public static void LogOut()
		{
			SessionId = null;
			Debug.Log("NetworkManager: logged out.");
		}
	}
}
