/*
 * Per-horse timing entry: index, time, margin time and integer margin code.
 */
using System;

namespace Sim
{
	//タイム計算用
	public struct STimeSort
	{
		public int Index;
		public float Time;
		public float MarginTime;
		public int Margin;
	}
}
