/*
 * Drives Chartboost and AdMob interstitials, the AdMob banner and Chartboost More Apps. At launch
 * it initialises Chartboost, polls for a launch interstitial through CrossPromoChecker and
 * pre-requests an AdMob interstitial, and after each AdMob dismissal it requests a new one two
 * seconds later. Gameplay calls go through ShowInterstitialAd, which keeps both networks caching,
 * skips showing until GameplayEventsCount reaches frequency, and then prefers Chartboost over
 * AdMob. Each shown ad clears CooldownInterstitial, and an Invoke of ResetCooldownInterstitial
 * restores it after cooldown seconds, so ads shown through these paths are at least that far
 * apart.
 */
using System.Collections;
using UnityEngine;
using Prime31;

public class AdManager : MonoBehaviour {

	#region Initialization


	internal const string onLounchTag     = "onLaunch";
	internal const string onPlayTag       = "onPlay";
	internal const string onPauseTag      = "onPause";
	internal const string onExitTag       = "onExit";
	/// <summary>
	/// Tag used for the More Apps cache and display.
	/// </summary>
	internal const string onFallBackTag   = "None";
	internal const string onLevelCompleteTag = "onLevelCompleted";
	internal const string onLevelFailedTag = "onLevelFailed";

	private const string  mstrChartboostAppId        = "YOUR_CHARTBOOST_APP_ID";
	private const string  mstrChartboostAppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";

	private const string mstrAdmobAndroid = "YOUR_ADMOB_INTERSTITIAL_ID";

	/// <summary>
	/// The count of skipped calls before one may show; with 0 every call past the cooldown may
	/// show, with 2 the first two calls only count and the third shows.
	/// </summary>
	private int frequency = 0;
	private int GameplayEventsCount = 0;

	private bool _PremiumUser = false;

	/// <summary>
	/// Seconds before another interstitial may show.
	/// </summary>
	private int cooldown = 10;
	private bool CooldownInterstitial = true;

	/// <summary>
	/// Polls every 0.25 s for at most 5 s, which is 20 tries.
	/// </summary>
	private float CrossPromoTimeout = 5f;    
	private float CrossPromoCheckLoopTime = 0.25f;

	void Awake()
	{
		Prime31.Chartboost.init( mstrChartboostAppId, mstrChartboostAppSignature,string.Empty,string.Empty, true );
		ChartboostAndroid.setImpressionsUseActivities( true );
	}

	void Start () 
	{
		Chartboost.cacheMoreApps(onFallBackTag);
		ShowStartInterstitial(onLounchTag);
		AdMob.requestInterstital (mstrAdmobAndroid,mstrAdmobAndroid);
	}

	void OnEnable () {
		AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
	}

	void OnDisable () {
		AdMobAndroidManager.interstitialDismissingScreenEvent -= interstitialDismissingScreenEvent;
	}

	void interstitialDismissingScreenEvent () {
		StartCoroutine (RequestInterstitial ());
	}


	IEnumerator RequestInterstitial() {
		// The two-second wait comes before the readiness check, so an ad that became ready in the
		// meantime is not requested again.
		yield return new WaitForSeconds (2);
		if(!AdMob.isInterstitalReady()) {
			AdMob.requestInterstital (mstrAdmobAndroid,mstrAdmobAndroid);
		}
	}



	public void ShowStartInterstitial(string tag)
	{
		if (_PremiumUser)
		{
			return;
		}
		// Premium users skip the launch ad entirely.
		StartCoroutine( CrossPromoChecker(tag));
	}

	IEnumerator CrossPromoChecker(string tag) 
	{
		float totalTime = 0f;

		while(totalTime < CrossPromoTimeout)
		{
			if(Chartboost.hasCachedInterstitial(tag))
			{
				Chartboost.showInterstitial(tag);
				// Invoke finds the method by its name string, so renaming
				// ResetCooldownInterstitial makes this call miss it without a compile error.
				Invoke("ResetCooldownInterstitial",cooldown);
				CooldownInterstitial = false;
				yield break;
			}
			// Each miss asks Chartboost to cache again before the next poll.
			Chartboost.cacheInterstitial( tag );
			totalTime += CrossPromoCheckLoopTime;
			yield return new WaitForSeconds(CrossPromoCheckLoopTime);
		}
	}



	private void ShowInterstitialAd(string tag)
	{
		// Because of else-if, AdMob is only requested when Chartboost already has an ad cached for
		// this tag.
		if (!Chartboost.hasCachedInterstitial (tag)) {
			Chartboost.cacheInterstitial (tag);
		} else if (!AdMob.isInterstitalReady()) {
			AdMob.requestInterstital (mstrAdmobAndroid,mstrAdmobAndroid);
		}

		if (GameplayEventsCount < frequency) 
		{
			GameplayEventsCount++;
			return;
		}

		// While cooling down, the event counter is left as it is, so the first eligible call after
		// the cooldown shows.
		if (CooldownInterstitial) {
			if (Chartboost.hasCachedInterstitial(tag)) {
				Chartboost.showInterstitial(tag);
				Invoke("ResetCooldownInterstitial", cooldown);
				CooldownInterstitial = false;
				GameplayEventsCount = 0;
			} 
			else if (AdMob.isInterstitalReady()) {
				AdMob.displayInterstital();
				Invoke("ResetCooldownInterstitial", cooldown);
				CooldownInterstitial = false;
				GameplayEventsCount = 0;
			}
		}
	}

	private void ResetCooldownInterstitial()
	{
		CooldownInterstitial = true;
	}
	#endregion

	#region Monetization Calls

	/***
     * Show banner ads at the bottom
     */

	public void ShowBanner()
	{
		// hideBanner with false makes the banner visible.
		AdMob.hideBanner (false);
	}

	/***
     * Hide banner ads
     */

	public void HideBanner()
	{
		AdMob.hideBanner (true);
	}


	/***
     * Shows More Apps ad
     */

	public void ShowMoreApps()
	{
		// When nothing is cached the call only starts caching, so a later call is needed to show
		// More Apps.
		if (Chartboost.hasCachedMoreApps(onFallBackTag))
			Chartboost.showMoreApps(onFallBackTag);
		else
			Chartboost.cacheMoreApps(onFallBackTag);
	}

	/***
     * Shows interstitial ads
     */

	public void OnPlayInterstitial()
	{
		ShowInterstitialAd(onPlayTag);
	}

	/***
     * Shows interstitial ads
     */

	public void OnExitInterstitial()
	{
		ShowInterstitialAd(onExitTag);
	}

	/***
     * Shows Interstitial ads
     */

	public void OnPauseInterstitial()
	{
		ShowInterstitialAd(onPauseTag);
	}

	/***
     * Shows Interstitial ads
     */

	public void OnLevelCompleteInterstitial()
	{
		ShowInterstitialAd(onLevelCompleteTag);
	}

	/***
     * Shows Interstitial ads
     */

	public void OnLevelFailedInterstitial()
	{
		ShowInterstitialAd(onLevelFailedTag);
	}
	#endregion
}
