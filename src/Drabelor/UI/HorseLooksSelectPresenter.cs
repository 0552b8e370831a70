/*
 * Lets the player choose seven tack items, either for their own horses or for a club, and previews
 * them in a separately loaded 3D scene. Start picks Home or Club mode from a value passed between
 * scenes and seeds the view with the stored values. Only after the 3D scene loads does it wire the
 * preview: any item change flows through OnAnyParameterChanged into Apply3DView. OnSubmit saves
 * directly in Home mode, but in Club mode it needs an actual change, enough money and a
 * confirmation.
 */
using System.Linq;
using static VELBEVEX.Network.UserInformation;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Drabelor.UserData;
using System;
using VELBEVEX.Network;
using UnitySceneExtension;
using Drabelor.Sound;
using UnityEngine.SceneManagement;

namespace Drabelor.UI
{
	/// <summary>
	/// 馬具選択プレセンター
	/// </summary>
	public class HorseLooksSelectPresenter : PresenterBase
	{
		/// <summary>
		/// When false, bandage changes do not zoom the preview; OnRandom clears it while it sets
		/// values.
		/// </summary>
		private bool isUserSelecting = true;
		private IHorseLooksSelectView view;
		/// <summary>
		/// Null until the 3D scene has loaded, and used only by subscriptions made after it is set.
		/// </summary>
		private IRacingSilks3dView i3dview;
		private Turf.RaceHorseParam horse;
		private Turf.OwnerParam ownerParam;

		private enum FromWhere { Home, Club }
		/// <summary>
		/// Chosen once in Start; it fixes the cancel destination and the save path OnSubmit takes.
		/// </summary>
		private FromWhere fromWhere;

		[SerializeField]
		private Toggle screenSwitch;

		void Start()
		{
			view = GetComponent<IHorseLooksSelectView>();

			var key = "*.HorseLooks.Back";
			// The stored value ClubHome selects Club mode; a missing key or any other value
			// selects Home mode.
			var result = InterSceneData.Get(key);

			// 戻り先によって処理を分ける
            if(result == null || (string)result != "ClubHome")
            {
				ownerParam = User.GetOwnerParam();
				horse = User.ApplyHorseLooks(Turf.RaceHorseParam.CreateSampleHorse());

				fromWhere = FromWhere.Home;
				// Stored values are clamped to 1..15, so a stored 0 shows as 1 and a stored 20
				// shows as 15.
				view.Bandage.Value = Mathf.Clamp(User.BandageF, 1, 15);
				view.Hood.Value = Mathf.Clamp(User.Hood, 1, 15);
				view.Blinker.Value = Mathf.Clamp(User.Blinker, 1, 15);
				view.Pacifier.Value = Mathf.Clamp(User.Pacifier, 1, 15);
				view.Cheek.Value = Mathf.Clamp(User.Cheek, 1, 15);
				view.ShadowRoll.Value = Mathf.Clamp(User.ShadowRoll, 1, 15);
				view.EarMuff.Value = Mathf.Clamp(User.Earmuff, 1, 15);
			}
			else
			{
				ownerParam = Club.GetOwnerParam();
				horse = Club.ApplyHorseLooks(new Turf.RaceHorseParam());

				fromWhere = FromWhere.Club;
				view.Bandage.Value = Mathf.Clamp(Club.BandageF, 1, 15);
				view.Hood.Value = Mathf.Clamp(Club.Hood, 1, 15);
				view.Blinker.Value = Mathf.Clamp(Club.Blinker, 1, 15);
				view.Pacifier.Value = Mathf.Clamp(Club.Pacifier, 1, 15);
				view.Cheek.Value = Mathf.Clamp(Club.Cheek, 1, 15);
				view.ShadowRoll.Value = Mathf.Clamp(Club.ShadowRoll, 1, 15);
				view.EarMuff.Value = Mathf.Clamp(Club.Earmuff, 1, 15);

				view.ChangeClubHorseLooks(true, User.IsClubHorseLooks);
			}

            horse = User.ApplyHorseLooks(Turf.RaceHorseParam.CreateSampleHorse());
			AddUnique3dScene("RacingSilks3D").Subscribe(scene =>
			{
				// Takes the first root object of the loaded scene that has an IRacingSilks3dView;
				// First throws if none does.
				i3dview = scene.GetRootGameObjects().Select(g => g.GetComponent<IRacingSilks3dView>()).First(c => c != null);
				view.OnAnyParameterChanged().Subscribe(Apply3DView).AddTo(this);

				//	ズーム機能
				Observable.Merge(
					view.Blinker.Select(x => 0).AsUnitObservable(),
					view.Cheek.Select(x => 0).AsUnitObservable(),
					view.Hood.Select(x => 0).AsUnitObservable(),
					view.EarMuff.Select(x => 0).AsUnitObservable(),
					view.Pacifier.Select(x => 0).AsUnitObservable(),
					view.ShadowRoll.Select(x => 0).AsUnitObservable(),
					screenSwitch.OnValueChangedAsObservable().AsUnitObservable()
				)
				.Subscribe(_ => { i3dview.ZoomBandage(false); });

				//	包帯機能
				view.Bandage.SkipLatestValueOnSubscribe()
				.Subscribe(id =>
				{
					// Changes to the six non-bandage items or to the screen toggle turn the zoom
					// off. A user bandage change zooms in for any id but 1, so 3 zooms in and 1
					// zooms out. The bandage value present at subscribe time is skipped.
					if (isUserSelecting)
					{
						i3dview.ZoomBandage(id != 1);
					}
				});

				ScreenFader.FadeIn();
			})
			.AddTo(gameObject);

			isUserSelecting = false;
			InterSceneData.Clear(key);
			isUserSelecting = true;

			view.OnCancel.Subscribe(fromWhere == FromWhere.Home ? (Action<Unit>)GotoHome : GotoClubHome).AddTo(this);
			view.OnSubmit.Subscribe(OnSubmit).AddTo(this);
			view.OnRandom.Subscribe(OnRandom).AddTo(this);
			view.IsInitialEntry = !User.IsEntry;
		}

		/// <summary>
		/// 3Dビュー適用
		/// </summary>
		void Apply3DView(Unit a)
		{
			// The view's values are written into horse first, then the whole horse is sent to the
			// 3D view together with the owner parameters.
			view.ApplyHorseParam(horse);
			i3dview.Set(ownerParam, horse);
		}

		/// <summary>
		/// ランダム取得
		/// </summary>
		void OnRandom(Unit a)
		{
			isUserSelecting = false;
			// Only four items are randomized. Range with ints excludes its maximum, so these give
			// 1..15 and the blinker 1 or 2. ThrottleFrame folds the four changes into one preview
			// update.
			view.ShadowRoll.Value = UnityEngine.Random.Range(1, 16);
			view.Bandage.Value = UnityEngine.Random.Range(1, 16);
			view.Blinker.Value = UnityEngine.Random.Range(1, 3);
			view.Hood.Value = UnityEngine.Random.Range(1, 16);
			isUserSelecting = true;
		}

		/// <summary>
		/// 編集情報をサーバ更新
		/// </summary>
		void OnSubmit(Unit a)
		{
			bool changed = false;
			if (fromWhere == FromWhere.Home)
			{
				// Home mode always counts as changed and writes the User fields before the server
				// call.
				changed = true;
				User.BandageF = view.Bandage.Value;
				User.BandageR = view.Bandage.Value;
				User.Blinker = view.Blinker.Value;
				User.Cheek = view.Cheek.Value;
				User.Hood = view.Hood.Value;
				User.Earmuff = view.EarMuff.Value;
				User.Pacifier = view.Pacifier.Value;
				User.ShadowRoll = view.ShadowRoll.Value;
			}
			else
			{
				// Front and rear bandage are both compared with the single Bandage value; a
				// difference in the hood alone is enough to make changed true.
				changed = Club.BandageF != view.Bandage.Value ||
				Club.BandageR != view.Bandage.Value ||
				Club.Blinker != view.Blinker.Value ||
				Club.Cheek != view.Cheek.Value ||
				Club.Hood != view.Hood.Value ||
				Club.Earmuff != view.EarMuff.Value ||
				Club.Pacifier != view.Pacifier.Value ||
				Club.ShadowRoll != view.ShadowRoll.Value;
			}

			// オーナー馬具処理
			if (fromWhere == FromWhere.Home)
			{
				// On failure the error is only logged and the screen stays open.
				User.UpdateEquipment()
					.AsUnitObservable()
					.Subscribe(GotoHome, err => Debug.LogError("HorseLooksSelectPresenter.OnSubmit failed. " + err.Message));
			}
			// クラブ馬具処理
			else
			{
				if (changed && User.Money >= 10000)
				{
					SingletonMonoBehaviour<CommonPopup>.Instance.ShowMessageYesNo("クラブ馬具編集", "馬具変更には1億Ｇが必要となります\n変更を確定しますか？",
					() =>
					{
						// Club fields change only after Yes, and the request also resends the
						// club's unchanged wear and sleeve patterns and colors.
						Club.BandageF = view.Bandage.Value;
						Club.BandageR = view.Bandage.Value;
						Club.Blinker = view.Blinker.Value;
						Club.Cheek = view.Cheek.Value;
						Club.Hood = view.Hood.Value;
						Club.Earmuff = view.EarMuff.Value;
						Club.Pacifier = view.Pacifier.Value;
						Club.ShadowRoll = view.ShadowRoll.Value;

						DisableInteraction();
						Club.ClubEquipment(
							Club.Id,
							Club.WearPattern,
							Club.SleevePattern,
							Club.WearBaseColor,
							Club.WearPatternColor,
							Club.SleeveBaseColor,
							Club.SleevePatternColor,
							Club.Blinker,
							Club.Cheek,
							Club.Hood,
							Club.Earmuff,
							Club.Pacifier,
							Club.ShadowRoll,
							Club.BandageF,
							Club.BandageR
							)
							.AsUnitObservable()
							.Subscribe(GotoClubHome, err =>
							{
								Debug.LogError("HorseLooksSelectPresenter.OnSubmit failed. " + err.Message);
								// Input comes back only on failure; on success GotoClubHome keeps
								// it off during the fade.
								EnableInteraction();
							});
					},
					() =>
					{
					});
				}
				else if (!changed)
				{
					SingletonMonoBehaviour<CommonPopup>.Instance.ShowMessage("クラブ馬具編集", "馬具が変更されていません", () => { });
				}
				else if (User.Money < 10000)
				{
					// Reached only when changed is true and money is below 10000.
					SingletonMonoBehaviour<CommonPopup>.Instance.ShowMessage("クラブ馬具編集", "馬具変更を行うための資金が\n不足しています。", () => { });
				}
			}
		}

		/// <summary>
		/// ホームへ帰る
		/// </summary>
		void GotoHome(Unit a)
		{
			DisableInteraction();
			ScreenFader.FadeOut("Home");
		}

		/// <summary>
		/// クラブホームへ帰る
		/// </summary>
		void GotoClubHome(Unit a)
		{
			DisableInteraction();
			ScreenFader.FadeOut("ClubHome");
		}

		/// <summary>
		/// クラブ馬具オンオフボタンが叩かれた
		/// </summary>
		public void ExecChangeHorseLooks()
		{
			// Taps are ignored until the view reports that it has finished initializing.
			if (view.EndInitialize)
			{
				SoundManager.PlayButtonSe();

				DisableInteraction();
				this.SetEnableInteraction(false);

				// Requests the opposite of the current club tack flag. Input comes back when the
				// request ends; a failure also puts the toggle back to the flag.
				Club.ClubChangeHorseLooks(!User.IsClubHorseLooks)
					.Subscribe(_ =>
					{
						EnableInteraction();
						this.SetEnableInteraction(true);
					}, err =>
					{
						Debug.LogError("HorseLooksSelectPresenter.ExecChangeHorseLooks failed. " + err.Message);
						view.ChangeClubHorseLooks(true, User.IsClubHorseLooks);
						EnableInteraction();
						this.SetEnableInteraction(true);
					});
			}
		}
	}
}
