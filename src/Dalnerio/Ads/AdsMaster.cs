using UnityEngine;
using UnityEngine.Advertisements;

namespace Dalnerio.Ads
{
	public class AdsMaster : MonoBehaviour 
	{
		public static AdsMaster instance;

		/// <summary>
		/// Key id - adsKey
		/// </summary>
		public string adsKey;

		/// <summary>
		/// Ads - time out 
		/// </summary>
		public float adsTimeout              = 120f;

		private AdsFinishedCallback OnAdsFinished    ;
		private AdsCanceledCallback OnAdsCanceled    ;
		private AdsSkippedCallback  OnAdsSkipped     ;
		private float               lastAdTime   = 0f;
		private bool                exitAdsShown = false; 

					#region ADS CHECK		
		/// <summary>
		/// Ads Video Ready  
		/// </summary>
		public bool IsSkipableVideoReady
		{
			get
			{
				// Both delay and readiness must hold; with lastAdTime at 0 and adsTimeout 120,
				// nothing shows before 120 s of game time, nor within 120 s of the last ad.
				return Time.time - lastAdTime > adsTimeout && Advertisement.IsReady("video");
			}
		}

		/// <summary>
		/// Ads rewardedVideo Ready    
		/// </summary>
		public bool IsRewardedVideoReady
		{
			get
			{
				return Time.time - lastAdTime > adsTimeout && Advertisement.IsReady("rewardedVideo");
			}
		}
			#endregion

			#region MONOBEHAVIOUR    

		void Awake()
		{
			// A second copy, for example from reloading the scene, removes itself before
			// initializing, so the ad service starts only once.
			if (instance)
			{
				DestroyImmediate(gameObject);
				return;
			}

			instance = this;
			Initialize();
			DontDestroyOnLoad(gameObject);
		}

		private void Initialize()
		{
			// The second argument turns test mode off.
			Advertisement.Initialize(adsKey, false);
		}
			#endregion

			#region PUBLIC METHODS

		/// <summary>
		/// Shows the skipable video. set +  Callbacks
		/// </summary>
		/// <param name="adsFinishedCallback">Ads finished callback.</param>
		/// <param name="adsCanceledCallback">Ads canceled callback.</param>
		/// <param name="adsSkippedCallback">Ads skipped callback.</param>
		public void ShowSkipableVideo(AdsFinishedCallback adsFinishedCallback = null, 
									AdsCanceledCallback  adsCanceledCallback = null, 
									AdsSkippedCallback   adsSkippedCallback  = null)
		{
			if (!IsSkipableVideoReady)
			{
				// A video that is not ready is reported through the cancel callback, the same as a
				// failed one.
				if(adsCanceledCallback!=null)
					adsCanceledCallback();

				return;
			}

			ShowVideo("video", adsFinishedCallback, adsCanceledCallback, adsSkippedCallback);
		}

		/// <summary>
		/// Shows the rewarded video. set +  Callbacks
		/// </summary>
		/// <param name="adsFinishedCallback">Ads finished callback.</param>
		/// <param name="adsCanceledCallback">Ads canceled callback.</param>
		/// <param name="adsSkippedCallback">Ads skipped callback.</param>
		public void ShowRewardedVideo( AdsFinishedCallback adsFinishedCallback = null, 
										AdsCanceledCallback  adsCanceledCallback = null, 
										AdsSkippedCallback   adsSkippedCallback  = null)
		{
			if (!IsRewardedVideoReady)
			{

				if(adsCanceledCallback!=null)
					adsCanceledCallback();

				return;
			}

			ShowVideo("rewardedVideo", adsFinishedCallback, adsCanceledCallback, adsSkippedCallback);
		}

			#endregion

			#region PRIVATE METHODS

		void ShowVideo(string videoZone, 
						AdsFinishedCallback adsFinishedCallback = null,
						AdsCanceledCallback adsCanceledCallback = null, 
						AdsSkippedCallback adsSkippedCallback = null)
		{
			if (Time.time - lastAdTime < adsTimeout || !Advertisement.IsReady(videoZone))
			{
				if(adsCanceledCallback!=null)
					adsCanceledCallback();

				return;
			}

			ShowOptions showOptions = new ShowOptions();
			showOptions.resultCallback = ShowResultHandle;


			// These fields hold one set of callbacks, so a new Show call before the result
			// replaces the earlier caller's callbacks.
			OnAdsFinished = adsFinishedCallback;
			OnAdsCanceled = adsCanceledCallback;
			OnAdsSkipped  = adsSkippedCallback;
			lastAdTime    = Time.time;


			Advertisement.Show(videoZone, showOptions);
		}


		/// <summary>
		/// A failed show calls the cancel callback. Other results call nothing.
		/// </summary>
		private void ShowResultHandle(ShowResult result)
		{
			switch (result)
			{
				case ShowResult.Finished:

					if(OnAdsFinished!=null)
						OnAdsFinished();

					break;

				case ShowResult.Failed:

					if(OnAdsCanceled!=null)
						OnAdsCanceled();

					break;

				case ShowResult.Skipped:

					if(OnAdsSkipped!=null)
						OnAdsSkipped();

					break;
			}
		}
			#endregion

	}
}
