/*
 * Helpers on the tack view: one merges all seven item streams into a single change signal, the
 * other copies the chosen values into a horse.
 */
using UniRx;
using UnityEngine;
using System;

namespace Drabelor.UI
{
	public static class IHorseLooksSelectExtension
	{
		public static IObservable<Unit> OnAnyParameterChanged(this IHorseLooksSelectView view)
		{
			// ThrottleFrame(1) waits for a frame without new values, so several values set
			// together yield one notification.
			return Observable.Merge(view.ShadowRoll, view.Blinker, view.Hood, view.Pacifier, view.Cheek, view.Bandage, view.EarMuff)
				.ThrottleFrame(1)
				.AsUnitObservable();
		}

		public static void ApplyHorseParam(this IHorseLooksSelectView view, Turf.RaceHorseParam horse)
		{
			horse.BandageF = horse.BandageR = view.Bandage.Value;
			horse.Hood = view.Hood.Value;
			horse.Blinker = view.Blinker.Value;
			horse.Pacifier = view.Pacifier.Value;
			horse.Cheek = view.Cheek.Value;
			horse.ShadowRoll = view.ShadowRoll.Value;
			horse.Earmuff = view.EarMuff.Value;
		}
	}
}
