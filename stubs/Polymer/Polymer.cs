// Stand-in of the Polymer UPSDK ad SDK: no ad network is reached. Each call prints one line naming
// it and its arguments, and the SDK's events fire at once, as an ad that loads, shows and closes.
using System;
using System.Text.Json;

namespace Polymer
{
	public static class UPSDK
	{
		public static Action<bool, string> UPSDKInitFinishedCallback;
		public static Action<string, string> UPInterstitialDidClickCallback;
		public static Action<string, string> UPInterstitialDidCloseCallback;
		public static Action<string, string> UPInterstitialDidShowCallback;
		public static Action<string, string> UPBannerDidShowCallback;
		public static Action<string, string> UPBannerDidClickCallback;
		public static Action<string, string> UPBannerDidRemoveCallback;
		public static Action<string, string> UPRewardDidOpenCallback;
		public static Action<string, string> UPRewardDidClickCallback;
		public static Action<string, string> UPRewardDidCloseCallback;
		public static Action<string, string> UPRewardDidGivenCallback;
		public static Action<string, string> UPRewardDidAbandonCallback;
		public static Action<string> UPExitAdDidShowCallback;
		public static Action<string> UPExitAdDidClickCallback;
		public static Action<string> UPExitAdDidClickMoreCallback;
		public static Action<string> UPExitAdOnExitCallback;
		public static Action<string> UPExitAdOnCancelCallback;
	}

	public static class UPConstant
	{
		public enum UPAccessPrivacyInfoStatusEnum
		{
			UPAccessPrivacyInfoStatusUnknown = 0,
			UPAccessPrivacyInfoStatusAccepted = 1,
			UPAccessPrivacyInfoStatusFailed = 2,
		}
	}

	public static class PolyBaseApi
	{
		static bool started;
		static UPConstant.UPAccessPrivacyInfoStatusEnum privacyStatus;
		static string abtAttributes = "{}";

		static void Print(string call, params object[] args)
		{
			Console.WriteLine("[UPSDK] " + call + "(" + string.Join(", ", args) + ")");
		}

		public static string initPolyAdSDK(int zone)
		{
			Print("initPolyAdSDK", zone);
			started = true;
			UPSDK.UPSDKInitFinishedCallback?.Invoke(true, "init finished");
			return "started in zone " + zone;
		}

		public static void initAbtConfigJson(string gameAccountId, bool completeTask, int isPaid, string promotionChannelName, string gender, int age, string[] tags)
		{
			Print("initAbtConfigJson", gameAccountId, completeTask, isPaid, promotionChannelName, gender, age, string.Join("|", tags));
			abtAttributes = JsonSerializer.Serialize(new { gameAccountId, completeTask, isPaid, promotionChannelName, gender, age, tags });
		}

		public static string getAbtConfig(string placementId)
		{
			Print("getAbtConfig", placementId);
			return "{\"placementId\":" + JsonSerializer.Serialize(placementId) + ",\"user\":" + abtAttributes + "}";
		}

		public static void setIntersitialLoadCallback(string placeId, Action<string, string> success, Action<string, string> fail)
		{
			Print("setIntersitialLoadCallback", placeId);
			ReportLoad(placeId, success, fail);
		}

		public static void setRewardVideoLoadCallback(Action<string, string> success, Action<string, string> fail)
		{
			Print("setRewardVideoLoadCallback");
			ReportLoad("reward", success, fail);
		}

		static void ReportLoad(string placeId, Action<string, string> success, Action<string, string> fail)
		{
			if (started)
			{
				success(placeId, "loaded");
			}
			else
			{
				fail(placeId, "the SDK is not started");
			}
		}

		public static bool isInterstitialReady(string placeId)
		{
			Print("isInterstitialReady", placeId);
			return started;
		}

		public static bool isRewardReady()
		{
			Print("isRewardReady");
			return started;
		}

		public static void showIntersitialAd(string placeId)
		{
			Print("showIntersitialAd", placeId);
			if (started)
			{
				UPSDK.UPInterstitialDidShowCallback?.Invoke(placeId, "shown");
				UPSDK.UPInterstitialDidCloseCallback?.Invoke(placeId, "closed");
			}
		}

		public static void showRewardAd(string placeId)
		{
			Print("showRewardAd", placeId);
			if (started)
			{
				UPSDK.UPRewardDidOpenCallback?.Invoke(placeId, "opened");
				UPSDK.UPRewardDidGivenCallback?.Invoke(placeId, "given");
				UPSDK.UPRewardDidCloseCallback?.Invoke(placeId, "closed");
			}
		}

		public static void showBannerAdAtTop(string placeId)
		{
			Print("showBannerAdAtTop", placeId);
			UPSDK.UPBannerDidShowCallback?.Invoke(placeId, "top");
		}

		public static void showBannerAdAtBottom(string placeId)
		{
			Print("showBannerAdAtBottom", placeId);
			UPSDK.UPBannerDidShowCallback?.Invoke(placeId, "bottom");
		}

		public static void removeBannerAdAt(string placeId)
		{
			Print("removeBannerAdAt", placeId);
			UPSDK.UPBannerDidRemoveCallback?.Invoke(placeId, "removed");
		}

		public static void hideBannerAdAtTop()
		{
			Print("hideBannerAdAtTop");
		}

		public static void hideBannerAdAtBottom()
		{
			Print("hideBannerAdAtBottom");
		}

		public static void setTopBannerForIphonex(int px)
		{
			Print("setTopBannerForIphonex", px);
		}

		public static void setTopBannerForHuaWeiP20(int px)
		{
			Print("setTopBannerForHuaWeiP20", px);
		}

		public static void onBackPressed()
		{
			Print("onBackPressed");
			UPSDK.UPExitAdDidShowCallback?.Invoke("exit ad shown");
		}

		public static UPConstant.UPAccessPrivacyInfoStatusEnum getAccessPrivacyInfoStatus()
		{
			Print("getAccessPrivacyInfoStatus");
			return privacyStatus;
		}

		// The EU check answers from the setting UPSDK_EU_USER: 1 or true means an EU user.
		public static void isEuropeanUnionUser(Action<bool, string> callback)
		{
			string setting = Environment.GetEnvironmentVariable("UPSDK_EU_USER") ?? "";
			bool european = setting == "1" || setting.Equals("true", StringComparison.OrdinalIgnoreCase);
			Print("isEuropeanUnionUser", european);
			callback(european, "UPSDK_EU_USER=" + setting);
		}

		// The consent prompt, answered here as accepted.
		public static void notifyAccessPrivacyInfoStatus(Action<UPConstant.UPAccessPrivacyInfoStatusEnum, string> callback)
		{
			Print("notifyAccessPrivacyInfoStatus");
			privacyStatus = UPConstant.UPAccessPrivacyInfoStatusEnum.UPAccessPrivacyInfoStatusAccepted;
			callback(privacyStatus, "accepted");
		}
	}
}
