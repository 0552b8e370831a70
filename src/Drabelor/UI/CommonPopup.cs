/*
 * Shows modal messages through one shared PopupView, setting title, message, which buttons show
 * and their callbacks, then opening it. Every Show method writes to the same view, so a later call
 * replaces the text and callbacks of an earlier one. Once the view opens, afterOpen creates a
 * temporary EventSystem if the scene has none, and CloseMessage destroys it again. The observable
 * variants turn the button callbacks into UniRx streams. ShowAssetBundleLoadError chains a message
 * into a full reset that returns to the Title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using MsgPack;
using VELBEVEX.AssetBundle;

namespace Drabelor.UI
{
	public class CommonPopup : SingletonMonoBehaviour<CommonPopup>
	{
		[SerializeField] private Image		blackBoard;
		[SerializeField] private PopupView	popupView;

		/// <summary>
		/// Non-null only while an EventSystem created by afterOpen exists; CloseMessage destroys
		/// it, and a scene's own EventSystem is never stored here.
		/// </summary>
		private GameObject					temporary;

		private void afterOpen()
		{
			// Without a current EventSystem the popup buttons would receive no clicks, so one is
			// built with a StandaloneInputModule to feed it input.
			if (null == UnityEngine.EventSystems.EventSystem.current)
			{
				temporary = new GameObject("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
				temporary.AddComponent<UnityEngine.EventSystems.StandaloneInputModule>();
			}
		}

		public IObservable<Unit> ShowMessageAsObservable(string title, string message)
		{
			// A plain Subject does not replay, so a subscriber must attach before OK is pressed;
			// it then gets one Unit, completion, and the subject is disposed.
			Subject<Unit>	onSubmit = new Subject<Unit>();

			ShowMessage(title, message, () =>
				{
					onSubmit.OnNext(Unit.Default);
					onSubmit.OnCompleted();
					onSubmit.Dispose();
					return;
				});

			return (onSubmit);
		}

		public void ShowMessage(string title, string message, System.Action okAction)
		{
			popupView.Title = title;
			popupView.Message = message;
			popupView.SetActiveOkButton(true);
			popupView.SetActiveCancelButton(false);
			popupView.OKAction = okAction;

			// afterOpen runs each time the open stream emits, so the EventSystem check happens
			// only after the view has opened.
			popupView.OpenAsObservable()
				.Subscribe(_ => afterOpen());
		}

		public bool ShowMessageOnlyNoPopuped(string title, string message, System.Action okAction)
		{
			// Returns false and leaves the showing popup untouched when one is already active;
			// true means this message was shown.
			if (popupView.IsActive)
			{
				return (false);
			}

			ShowMessage(title, message, okAction);

			return (true);
		}

		public void ShowMessageYesNo(string title, string message, System.Action okAction, System.Action cancelAction)
		{
			popupView.Title = title;
			popupView.Message = message;
			popupView.SetActiveOkButton(true);
			popupView.SetActiveCancelButton(true);
			popupView.OKAction = okAction;
			popupView.CancelAction = cancelAction;

			popupView.OpenAsObservable()
				.Subscribe(_ => afterOpen());
		}

		public IObservable<bool> ShowMessageYesNoAsObservable(string title, string message)
		{
			// AsyncSubject keeps its last value, so a subscriber added after the choice still
			// receives it: OK yields true, Cancel yields false.
			AsyncSubject<bool>	onSelect = new AsyncSubject<bool>();

			ShowMessageYesNo(title, message, () =>
				{
					onSelect.OnNext(true);
					onSelect.OnCompleted();
					onSelect.Dispose();
					return;
				}, () =>
				{
					onSelect.OnNext(false);
					onSelect.OnCompleted();
					onSelect.Dispose();
					return;
				});

			return (onSelect);
		}

		/// <summary>
		/// No buttons are shown, so the user cannot close this popup; it stays until CloseMessage
		/// is called.
		/// </summary>
		public void ShowMessage(string title, string message)
		{
			popupView.Title = title;
			popupView.Message = message;
			popupView.SetActiveOkButton(false);
			popupView.SetActiveCancelButton(false);

			popupView.OpenAsObservable()
				.Subscribe(_ => afterOpen());
		}

		public void ShortageDiamond()
		{
			popupView.Title = "ダイヤ不足";
			popupView.Message = "ダイヤが足りません" + "\n" + "ダイヤ購入画面に" + "\n" + "移動しますか？";
			popupView.SetActiveOkButton(true);
			popupView.SetActiveCancelButton(true);
			popupView.OKAction = () =>
			{
				// Additive loading keeps the current scene loaded underneath the shop scene.
				SceneManager.LoadSceneAsync("DiamondShop", LoadSceneMode.Additive);
			};
			// Cancel runs no extra code of its own.
			popupView.CancelAction = () =>
			{
			};

			popupView.OpenAsObservable().Do(_ =>
				{
					afterOpen();
				}).Subscribe();
		}

		public void ShowAssetBundleLoadError(System.Exception err)
		{
			Debug.LogError("AssetBundleLoadErro! " + err);

			// After OK, the game controller is reinitialized, the network session logged out, a
			// scene unload is started for each loaded scene, and the screen fades to the Title
			// scene.
			ShowMessageAsObservable("通信エラー", err.Message + "\nタイトルへ戻ります。")
				.Subscribe(_ =>
				{
					GameController.Instance.Initialize();
					VELBEVEX.Network.NetworkManager.LogOut();

					for (int i = 0; SceneManager.sceneCount > i; i++)
					{
						SceneManager.UnloadSceneAsync(SceneManager.GetSceneAt(i));
					}

					ScreenFader.Instance.FadeOut("Title", null, false);
				});
		}

		public void CloseMessage()
		{
			popupView.Close();

			// Unity's GameObject truth test, so a temporary object already destroyed elsewhere
			// counts as absent.
			if (temporary)
			{
				Destroy(temporary);
				temporary = null;
			}
		}

		public bool IsPlaying
		{
			get
			{
				return popupView.IsPlaying;
			}
		}
	}
}
