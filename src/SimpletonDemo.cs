/*
 * Starts the Simpleton ad SDK in Start, assigns this component's methods as its load, reward,
 * error and close callbacks, and initializes banner, interstitial and rewarded placements from the
 * three ID arrays. The show methods check network reachability first, then whether the ad is
 * loaded, and report failures through UI_UnityAds. A rewarded view is confirmed in two steps:
 * adRewarded sets a flag, and adClosed for the rewarded placement turns it into one Finished
 * event.
 */
using UnityEngine;
using UnityEngine.UI;
using Simpleton;

public class SimpletonDemo : MonoBehaviour
{
	/// <summary>
	/// Set by adRewarded and consumed by adClosed, so closing without a reward callback first sends
	/// nothing.
	/// </summary>
	private bool RewordIsTheComplete;
	/// <summary>
	/// Each Awake overwrites this, so the last instance to wake is the one referenced.
	/// </summary>
	public static SimpletonDemo Instance = null;
	private string[] bannerIds = { "YOUR_BANNER_PLACEMENT_ID" };
	private string[] interIds = { "YOUR_INTERSTITIAL_PLACEMENT_ID" };
	private string[] videoIds = { "YOUR_REWARDED_PLACEMENT_ID" };

	private void Awake()
	{
		Debug.Log("...........3");
		Instance = this;
	}

	#region -------sdk广告回调-------

	public void adLoaded(string adType, string hippoPlacementId)
	{
		Simpleton.Simpleton.AndroidLogE("-------unity回调adloaded---------广告加载成功的回调" + adType + "---" + hippoPlacementId);
		Debug.Log("hippo_sdk : adloaded|" + adType + "|" + hippoPlacementId);
	}

	//------广告播放失败逻辑
	public void adError(string adType, string errorMessage)
	{
		Simpleton.Simpleton.AndroidLogE("-------unity回调adError---------广告加载失败的回调adType==" + adType + "---" + errorMessage);
		Debug.Log("hippo_sdk : adRewarded|" + errorMessage);
	}

	//-----激励视频观看完成-
	public void adRewarded(string hippoPlacementId)
	{
		Simpleton.Simpleton.AndroidLogE("-------unity回调adRewarded---------激励视频完整播放给奖励" + hippoPlacementId);
		Debug.Log("hippo_sdk : adRewarded|" + hippoPlacementId);
		RewordIsTheComplete = true;
	}

	//---------视频关闭广告-----
	public void adClosed(string adType, string hippoPlacementId)
	{
		// Requires both the rewarded placement and the flag, so closing an interstitial, or a
		// video closed before a reward callback, sends no event. The flag is cleared before
		// sending so that a repeated close cannot send it twice.
		if (hippoPlacementId == "YOUR_REWARDED_PLACEMENT_ID" && RewordIsTheComplete)//激励视频广告成功
		{
			RewordIsTheComplete = false;
			SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Finished);
		}
		Simpleton.Simpleton.AndroidLogE("-------unity回调adClosed------广告关闭的回调adType==" + adType + "---" + hippoPlacementId);
		Debug.Log("hippo_sdk : adRewarded|" + hippoPlacementId);
	}
	//--------sdk回调--------
	public void HippoSDKInitSucess()
	{
		Simpleton.Simpleton.AndroidLogE("HippoSDK初始化成功-----HippoSDKInitSucess");
	}
	//------sdk初始化失败回调----errorMessage  --error内容----
	public void HippoSDKInitError(string errorMessage)
	{
		Simpleton.Simpleton.AndroidLogE("HippoSDK初始化失败-----errorMessage=" + errorMessage);
	}
	#endregion

	// Use this for initialization
	void Start()
	{
		Debug.Log("............******.0");
		//-----sdk初始化功能-----
		Simpleton.Simpleton.HippoSDKInitListenerProxy initListener = new Simpleton.Simpleton.HippoSDKInitListenerProxy();
		initListener.initSucess = this.HippoSDKInitSucess;
		initListener.initError = this.HippoSDKInitError;
		//----sdk初始化-----参数初始化
		Debug.Log("......................1");
		Simpleton.Simpleton.init("YOUR_APP_ID", "YOUR_APP_KEY", initListener);
		//---初始化广告播放状态的回调-----
		Simpleton.Simpleton.callback_adload = this.adLoaded;
		Simpleton.Simpleton.callback_reward = this.adRewarded;
		Simpleton.Simpleton.callback_error = this.adError;
		Simpleton.Simpleton.callback_closed = this.adClosed;
		//----初始化广告事件的回调事件----
		Simpleton.Simpleton.registCallBack();

		// Each init receives a whole array, but the show and hide methods use only index 0.
		Simpleton.Simpleton.initBannerAd(bannerIds);
		Simpleton.Simpleton.initInterstitialAd(interIds);
		Simpleton.Simpleton.initRewardedVideoAd(videoIds);
	}

	public void bannerShow()
	{
		Simpleton.Simpleton.showBannerAd(bannerIds[0], "HippoAdSdk_Android");
	}

	public void bannerHide()
	{
		Simpleton.Simpleton.hideBannerAd(bannerIds[0]);
	}

	public void interstitialShow()
	{
		// The network check comes first, so being offline reports ADSNoNetWork even if an ad is
		// already loaded.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			UI_UnityAds.Instance.ADSNoNetWork();
			Debug.Log("当前没有网络+标记");
		}
		else if (Simpleton.Simpleton.IsLoadedAd("YOUR_INTERSTITIAL_PLACEMENT_ID"))
		{
			Simpleton.Simpleton.AndroidLogE("-------点击展示插屏广告按钮---------");
			Simpleton.Simpleton.showInterstitialAd(interIds[0], "HippoAdSdk_Android");
		}
		else
		{
			UI_UnityAds.Instance.ADSFailed();
			Debug.Log("插屏广告没有填充");
		}

	}

	/// <summary>
	/// Only starts the video; the reward is delivered later through adRewarded and adClosed.
	/// </summary>
	public void rewardShow()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			UI_UnityAds.Instance.ADSNoNetWork();
			Debug.Log("当前没有网络+标记");
		}
		else if (Simpleton.Simpleton.IsLoadedAd("YOUR_REWARDED_PLACEMENT_ID"))
		{
			Debug.Log("插屏广告播放");
			Simpleton.Simpleton.showVideoAd(videoIds[0], "HippoAdSdk_Android");
		}
		else
		{
			UI_UnityAds.Instance.ADSFailed();
			Debug.Log("激励广告没有填充");
		}
	}
}
