using Turf;

namespace Sim
{
	//馬一頭一頭の情報
	public struct Horse
	{

		/// <summary>
		/// horseNo is the saddle number, separate from horseId, which names the character.
		/// </summary>
		public int horseNo; //馬番
		public int horseId; //キャラID
		public float lane; //auto:出走順 manual:コース番号
		public float distance; //横長方形の座標。x座標にのみ使用。単位はメートル。
	}
}
