/*
 * Lets Lua scripts drive the Polymer ad SDK: the static methods pass calls through to PolyBaseApi,
 * and each Lua function handed in is wrapped in a C# lambda that logs the event and then calls the
 * Lua function if one was given. InitUPSDK installs the SDK-wide event handlers once, guarded by
 * the static inited flag, and then calls initPolyAdSDK with the zone. Interstitial and reward load
 * callbacks are registered separately through their own setters. InitByCheckEuropean is a second
 * start path that checks privacy status, may ask whether the user is in the EU, and initializes
 * with zone 0 at the end of each branch.
 */
using UnityEngine;
using Polymer;
using LuaInterface;

public class PolyADForLua {
	private void Start() {
	}

	private void Update() {
	}

	/// <summary>
	/// Each lambda captures the Lua function argument from the call that installed it. Lua can pass
	/// nil for any event it ignores, and the event is still logged.
	/// </summary>
	public static void InitUPSDK(int zone, LuaFunction UPSDKInitFinishedCallback, LuaFunction UPInterstitialDidClickCallback, LuaFunction UPInterstitialDidCloseCallback, LuaFunction UPInterstitialDidShowCallback, LuaFunction UPBannerDidShowCallback, LuaFunction UPBannerDidClickCallback, LuaFunction UPBannerDidRemoveCallback, LuaFunction UPRewardDidOpenCallback, LuaFunction UPRewardDidClickCallback, LuaFunction UPRewardDidCloseCallback, LuaFunction UPRewardDidGivenCallback, LuaFunction UPRewardDidAbandonCallback) {
		// Handlers are assigned only on the first call. Later calls keep the first call's Lua
		// functions, and the Lua functions passed to them are not wired to any event.
		if (!inited) {
			UPSDK.UPSDKInitFinishedCallback = ((result, msg) => {
				Util.Log("===> actionForSdkInitFinish Callback r: " + result +", msg: " + msg);
				if (UPSDKInitFinishedCallback != null) {
					UPSDKInitFinishedCallback.Call(result, msg);
				}
			});

			UPSDK.UPInterstitialDidClickCallback = ((placeId, msg) => {
				Util.Log("===> actionForInterstitialDidClick Callback at: " + placeId);
				if (UPInterstitialDidClickCallback != null) {
					UPInterstitialDidClickCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPInterstitialDidCloseCallback = ((placeId, msg) => {
				Util.Log("===> actionForInterstitialDidClose Callback at: " + placeId);
				if (UPInterstitialDidCloseCallback != null) {
					UPInterstitialDidCloseCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPInterstitialDidShowCallback = ((placeId, msg) => {
				Util.Log("===> actionForInterstitialDidShow Callback at: " + placeId);
				if (UPInterstitialDidShowCallback != null) {
					UPInterstitialDidShowCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPBannerDidShowCallback = ((placeId, msg) => {
				Util.Log("===> actionForSdkBannerDidShow Callback at: " + placeId);
				if (UPBannerDidShowCallback != null) {
					UPBannerDidShowCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPBannerDidClickCallback = ((placeId, msg) => {
				Util.Log("===> actionForSdkBannerDidClick Callback at: " + placeId);
				if (UPBannerDidClickCallback != null) {
					UPBannerDidClickCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPBannerDidRemoveCallback = ((placeId, msg) => {
				Util.Log("===> actionForSdkBannerRemove Callback at: " + placeId);
				if (UPBannerDidRemoveCallback != null) {
					UPBannerDidRemoveCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPRewardDidOpenCallback = ((placeId, msg) => {
				Util.Log("===> actionForSdkRewardDidOpen Callback at: " + placeId);
				if (UPRewardDidOpenCallback != null) {
					UPRewardDidOpenCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPRewardDidClickCallback = ((placeId, msg) => {
				Util.Log("===> actionForSdkRewardDidClick Callback at: " + placeId);
				if (UPRewardDidClickCallback != null) {
					UPRewardDidClickCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPRewardDidCloseCallback = ((placeId, msg) => {
				Util.Log("===> actionForSdkRewardDidClose Callback at: " + placeId);
				if (UPRewardDidCloseCallback != null) {
					UPRewardDidCloseCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPRewardDidGivenCallback = ((placeId, msg) => {
				Util.Log("===> actionForSdkRewardDidGiven Callback at: " + placeId);
				if (UPRewardDidGivenCallback != null) {
					UPRewardDidGivenCallback.Call(placeId, msg);
				}
			});

			UPSDK.UPRewardDidAbandonCallback = ((placeId, msg) => {
				Util.Log("===> actionForSdkRewardDidAbandon Callback at: " + placeId);
				if (UPRewardDidAbandonCallback != null) {
					UPRewardDidAbandonCallback.Call(placeId, msg);
				}
			});


			// Exit-ad events are only logged, because this method takes no Lua function for them.
			UPSDK.UPExitAdDidShowCallback = ((msg) => {
				Util.Log("===> actionForSdkExitAdDidShow Callback");
			});

			UPSDK.UPExitAdDidClickCallback = ((msg) => {
				Util.Log("===> actionForSdkExitAdDidClick Callback");
			});

			UPSDK.UPExitAdDidClickMoreCallback = ((msg) => {
				Util.Log("===> actionForSdkExitAdDidClickMore Callback");
			});

			UPSDK.UPExitAdOnExitCallback = ((msg) => {
				Util.Log("===> actionForSdkExitAdOnExit Callback");
			});

			UPSDK.UPExitAdOnCancelCallback = ((msg) => {
				Util.Log("===> actionForSdkExitAdOnCancel Callback");
			});
		}
		// The flag is set outside the if block, so initPolyAdSDK below runs on every call. A
		// second call with a different zone initializes again with that zone but keeps the
		// original handlers.
		inited = true;
		// The SDK's result string is only logged and is not returned to Lua.
		string initResult = PolyBaseApi.initPolyAdSDK (zone);
		Util.Log("initPolyAdSDK ====> " + initResult);
	}

	//Init abTest
	public static void InitABTest(string gameAccountId, bool completeTask, int isPaid, string promotionChannelName, string gender, int age, string[] tags) {
		PolyBaseApi.initAbtConfigJson(gameAccountId, completeTask, isPaid, promotionChannelName, gender, age, tags);
	}

	//Get abTest config
	public static string GetAbtConfig(string placementId) {
		return PolyBaseApi.getAbtConfig(placementId);
	}

	/// <summary>
	/// Interstitial load callbacks are registered per cpPlaceId, so each placement needs its own
	/// call to this method.
	/// </summary>
	public static void SetIntersitialLoadCallback(string cpPlaceId, LuaFunction success, LuaFunction fail) {
		PolyBaseApi.setIntersitialLoadCallback(cpPlaceId, ((placeId, msg) => {
			Util.Log("===> actionForIntsLoadSuccess Callback at: " + placeId);
			if (success != null) {
				success.Call(placeId, msg);
			}
		}), ((placeId, msg) => {
			Util.Log("===> actionForIntsLoadFail Callback at: " + placeId);
			if (fail != null) {
				fail.Call(placeId, msg);
			}
		}));
	}

	/// <summary>
	/// Takes no place id. One success and fail pair covers reward loads, and the place id arrives
	/// as the callback's first argument.
	/// </summary>
	public static void SetRewardVideoLoadCallback(LuaFunction success, LuaFunction fail) {
		PolyBaseApi.setRewardVideoLoadCallback(((placeId, msg) => {
			Util.Log("===> actionForRewardLoadSuccess Callback at: " + placeId);
			if (success != null) {
				success.Call(placeId, msg);
			}
		}), ((placeId, msg) => {
			// Unlike the interstitial fail log, this one includes msg as the failure reason.
			Util.Log("===> actionForRewardLoadFail Callback at: " + placeId + ", fail reason: " + msg);
			if (fail != null) {
				fail.Call(placeId, msg);
			}
		}));
	}

	public static void ShowIntersitialAd(string cpPlaceId) {
		PolyBaseApi.showIntersitialAd(cpPlaceId);
	}

	/// <summary>
	/// Lua can check this before ShowIntersitialAd for the same cpPlaceId.
	/// </summary>
	public static bool IsInterstitialReady(string cpPlaceId){
			return PolyBaseApi.isInterstitialReady(cpPlaceId);
		}

	public static void ShowRewardAd(string cpCustomId) {
		PolyBaseApi.showRewardAd(cpCustomId);
	}

	/// <summary>
	/// Has no place argument, which matches the single reward load callback pair.
	/// </summary>
	public static bool IsRewardReady() {
		return PolyBaseApi.isRewardReady();
	}

	public static void showBannerAdAtTop(string cpPlaceId) {
		PolyBaseApi.showBannerAdAtTop(cpPlaceId);
	}

	public static void showBannerAdAtBottom(string cpPlaceId) {
		PolyBaseApi.showBannerAdAtBottom(cpPlaceId);
	}

	/// <summary>
	/// The pixel value is passed unchanged to the SDK.
	/// </summary>
	public static void SetTopBannerForIphonex(int px) {
		PolyBaseApi.setTopBannerForIphonex(px);
	}

	public static void setTopBannerForHuaWeiP20(int px) {
		PolyBaseApi.setTopBannerForHuaWeiP20(px);
	}

	public static void HideBannerAdAtTop() {
		PolyBaseApi.hideBannerAdAtTop();
	}

	public static void HideBannerAdAtBottom() {
		PolyBaseApi.hideBannerAdAtBottom();
	}

	public static void removeBannerAdAt(string cpPlaceId) {
		PolyBaseApi.removeBannerAdAt(cpPlaceId);
	}

	public static void onBackPressed() {
		PolyBaseApi.onBackPressed();
	}

	//Init with check european
	public static void InitByCheckEuropean() {
		UPConstant.UPAccessPrivacyInfoStatusEnum accessPrivacyInfoStatus = PolyBaseApi.getAccessPrivacyInfoStatus();
		// default(...) is the enum's zero value. It is handled like a failed status, and both lead
		// to the EU check. Any other status initializes at once with zone 0.
		if (accessPrivacyInfoStatus == default(UPConstant.UPAccessPrivacyInfoStatusEnum) || 
			accessPrivacyInfoStatus == UPConstant.UPAccessPrivacyInfoStatusEnum.UPAccessPrivacyInfoStatusFailed) {
			PolyBaseApi.isEuropeanUnionUser(isEuropeanUserCallback);
		} else {
			PolyBaseApi.initPolyAdSDK(0);
		}
	}
	
	/// <summary>
	/// When result is true, initialization waits for the privacy status notification. When it is
	/// false, the SDK initializes immediately with zone 0.
	/// </summary>
	static void isEuropeanUserCallback (bool result, string msg) {
		if (result) {
			PolyBaseApi.notifyAccessPrivacyInfoStatus(accessPrivacyInforCallback);
		} else {
			PolyBaseApi.initPolyAdSDK(0);
		}
	}
	
	static void accessPrivacyInforCallback (UPConstant.UPAccessPrivacyInfoStatusEnum result, string msg) {
		// Initialization runs whatever status is reported, and the status is only logged. This
		// path does not read or set inited and installs no event handlers.
		PolyBaseApi.initPolyAdSDK(0);
		Util.Log("===> accessPrivacyInforCallback Event result: " + result + "," + msg);
	}

	/// <summary>
	/// Shared by every call to InitUPSDK. It starts false and is never reset, so handler setup
	/// happens at most once per process.
	/// </summary>
	private static bool inited = false;
}
