using UnityEngine;

namespace VELBEVEX.Network
{
	/// <summary>
	/// Settings asset for the game server.
	/// </summary>
	public class NetworkConfig : ScriptableObject
	{
		[SerializeField] private string serverAddress;   // APIサーバのアドレス。
		[SerializeField] private float  timeOutSeconds;  // 通信のタイムアウト設定(秒)。

		public string ServerAddress { get { return serverAddress; } }
		public float TimeOutSeconds { get { return timeOutSeconds; } }
	}
}
