namespace Turf
{
	//レースモード
	public enum RaceMode
	{
		/// <summary>
		/// Single is 0 and later members count up implicitly, so inserting one shifts every later
		/// value.
		/// </summary>
		Single = 0,			//通常のシングルプレイ用のレースデータです
		OnlineOfficial,		//オリジナルモードのネット対戦
		OnlineOwners,		//オーナーのネット対戦
		OnlineOfficialViewing,		//オンライン観戦オリジナル
		OnlineOwnersViewing,		//オンライン観戦オーナー
		PickupRace,				//リアルタイムで更新されるピッチアップレース
		Invalid = -1,			//レースなし
	}
}
