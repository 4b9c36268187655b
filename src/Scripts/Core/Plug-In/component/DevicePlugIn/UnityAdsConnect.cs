/*
 * Puts ad providers behind one Advertising base class, so callers can check readiness, request an
 * ad, show it and get one eResult through IUnityAdsEvent. UnityAdvertising calls the Unity Ads API
 * directly and reports through a show-result callback. AdcolonyAdvertising works through
 * AdColony's static events. Its onRequestReady starts an asynchronous interstitial request and
 * reports wating until a request handler sets ok or failed. Its onShow subscribes playback
 * handlers, and the first handler that reports sends a result to the listener and clears it.
 * onDispose resets an instance so it can be requested or shown again.
 */
using UnityEngine;
using rennotia;
using global;
using constant;
using define;
using utillity;
using butterfly;
using basis;

public class UnityAdsConnect
{
	/// <summary>
	/// none is what UnityAdvertising reports for a ShowResult that matches none of its three cases.
	/// </summary>
	public enum eResult
	{
		none,
		expired,
		skip,
		ok,
		failed
	}
	
	/// <summary>
	/// wating is returned only by AdcolonyAdvertising while its interstitial request is in flight.
	/// </summary>
	public enum eReadyType
	{
		none,
		wating,
		ok,
		failed
	}
	
	/// <summary>
	/// The listener receives the Advertising instance, so one listener can serve several ads.
	/// </summary>
	public interface IUnityAdsEvent
	{
		void onResult(Advertising _object, eResult _result);
	}
	
	/// <summary>
	/// The base reports not ready, yet returns ok from onRequestReady and true from onShow without
	/// showing anything. Subclasses override all of these.
	/// </summary>
	public class Advertising
	{
		//===============================================================================
		//declare
		protected IUnityAdsEvent		vUnityAdsEvent		= null;
		protected string				vProductID			= string.Empty;
		protected string				vZoneID				= string.Empty;

		//===============================================================================
		//constructor
		public Advertising()
		{
		}
		
		public Advertising(string _productID, string _zoneID)
		{
			vProductID			= _productID;
			vZoneID				= _zoneID;
		}
		
		//===============================================================================
		//variable
		public virtual bool isReady
		{
			get
			{
				return false;
			}
		}
		
		public string productID
		{
			get
			{
				return vProductID;
			}
		}

		public string zoneID
		{
			get
			{
				return vZoneID;
			}
		}

		//===============================================================================
		//function
		public virtual eReadyType onRequestReady()
		{
			return eReadyType.ok;
		}
		
		public virtual bool onShow(IUnityAdsEvent _iUnityAdsEvent)
		{
			return true;
		}
		
		public virtual void onDispose()
		{
			vUnityAdsEvent = null;
		}
	}
	
	public class UnityAdvertising : Advertising
	{
		//===============================================================================
		//declare
		protected UnityEngine.Advertisements.ShowOptions		vShowOptions	= null;

		//===============================================================================
		//constructor
		public UnityAdvertising(string _productID, string _zoneID) : base(_productID, _zoneID)
		{
		}
		
		//===============================================================================
		//variable
		public override bool isReady
		{
			get
			{
				// Needs both IDs, SDK support, SDK initialization and a ready placement; any
				// failed check gives false.
				if(string.IsNullOrEmpty(productID) == true || string.IsNullOrEmpty(zoneID) == true)
				{
					return false;
				}

				if(false == UnityEngine.Advertisements.Advertisement.isSupported)
				{
					return false;
				}

				if(false == UnityEngine.Advertisements.Advertisement.isInitialized)
				{
					return false;
				}

				return UnityEngine.Advertisements.Advertisement.IsReady(zoneID);
			}
		}

		//===============================================================================
		//function
		public override eReadyType onRequestReady()
		{
			// Looser than isReady: it skips the ID and initialization checks and never returns
			// wating.
			if(false == UnityEngine.Advertisements.Advertisement.isSupported)
			{
				return eReadyType.failed;
			}

			if(false == UnityEngine.Advertisements.Advertisement.IsReady(zoneID))
			{
				return eReadyType.failed;
			}

			return eReadyType.ok;
		}
		
		public override bool onShow(IUnityAdsEvent _iUnityAdsEvent)
		{
			if(null == _iUnityAdsEvent)
			{
				return false;
			}

			// A show already pending leaves vShowOptions or vUnityAdsEvent set. Both are cleared
			// only in onResult or onDispose, so one instance runs one show at a time.
			if(null != vShowOptions || true == string.IsNullOrEmpty(zoneID) || null != vUnityAdsEvent)
			{
				return false;
			}

			vShowOptions						= new UnityEngine.Advertisements.ShowOptions();
			vShowOptions.resultCallback			= onResult;
			vUnityAdsEvent						= _iUnityAdsEvent;

			UnityEngine.Advertisements.Advertisement.Show(zoneID, vShowOptions);
			return true;
		}

		public override void onDispose()
		{
			vShowOptions						= null;
			vUnityAdsEvent						= null;
		}
		
		public void	onResult(UnityEngine.Advertisements.ShowResult _result)
		{
			eResult iWatchResult = eResult.none;
			// Finished maps to ok, Skipped to skip and Failed to failed.
			switch(_result)
			{
			case UnityEngine.Advertisements.ShowResult.Failed:
				{
					iWatchResult											= eResult.failed;
				} break;
			case UnityEngine.Advertisements.ShowResult.Finished:
				{
					iWatchResult											= eResult.ok;
				} break;
			case UnityEngine.Advertisements.ShowResult.Skipped:
				{
					iWatchResult											= eResult.skip;
				} break;
			}
			
			// The fields are cleared only after the listener returns. A call to onShow from inside
			// the listener is therefore refused because vShowOptions is still set.
			if(null != vUnityAdsEvent)
			{
				vUnityAdsEvent.onResult(this, iWatchResult);
			}

			vShowOptions														= null;
			vUnityAdsEvent														= null;
		}

	}
	
	public class AdcolonyAdvertising : Advertising
	{
		//===============================================================================
		//declare
		private eReadyType						vReadyType					= eReadyType.none;
		/// <summary>
		/// Set by the request handler even when expired; onShow refuses to run until it is set.
		/// </summary>
		private AdColony.InterstitialAd			vInterstitialAd				= null;
		private bool							vIsAdAvailable				= true;

		//===============================================================================
		//constructor
		public AdcolonyAdvertising(string _productID, string _zoneID) : base(_productID, _zoneID)
		{
		}
		
		//===============================================================================
		//variable
		public override bool isReady
		{
			get
			{
				// Checks only the IDs and the SDK's shared game object, not whether an ad has been
				// fetched.
				if(string.IsNullOrEmpty(productID) == true || string.IsNullOrEmpty(zoneID) == true)
				{
					return false;
				}

				if( null == AdColony.Ads.SharedGameObject )
				{
					return false;
				}

				return true;
			}
		}

		//===============================================================================
		//function
		public override eReadyType onRequestReady()
		{
			if(false == isReady)
			{
				return eReadyType.failed;
			}

			// After the first request, later calls return the stored state without requesting
			// again, until onDispose resets it to none.
			if(eReadyType.none != vReadyType)
			{
				return vReadyType;
			}

			// Either request handler removes both of these handlers when it fires, so each request
			// has one pending subscription.
			AdColony.Ads.OnRequestInterstitial										+= onRequestInterstitial;
			AdColony.Ads.OnRequestInterstitialFailed								+= onRequestInterstitialFailed;

			AdColony.AdOptions iAdOptions											= new AdColony.AdOptions();
			iAdOptions.ShowPrePopup													= true;
			iAdOptions.ShowPostPopup												= true;
			AdColony.Ads.RequestInterstitialAd(zoneID, iAdOptions);
			vReadyType																= eReadyType.wating;
			return eReadyType.wating;
		}
		
		public override bool onShow(IUnityAdsEvent _iUnityAdsEvent)
		{
			if(null == _iUnityAdsEvent)
			{
				return false;
			}

			if(true == string.IsNullOrEmpty(zoneID) || null != vUnityAdsEvent)
			{
				return false;
			}

			if(null == vInterstitialAd)
			{
				return false;
			}

			vUnityAdsEvent									= _iUnityAdsEvent;

			// Each playback handler removes only itself. The first handler that reports also
			// clears the listener, so the listener gets at most one result per show.
			AdColony.Ads.OnOpened															+= onOpened;
			AdColony.Ads.OnClosed															+= onClosed;
			AdColony.Ads.OnExpiring															+= onExpiring;
			AdColony.Ads.OnIAPOpportunity													+= onIAPOpportunity;
			AdColony.Ads.OnRewardGranted													+= onRewardGranted;
			AdColony.Ads.OnCustomMessageReceived											+= onCustomMessageReceived;

			AdColony.Ads.ShowAd(vInterstitialAd);

			return true;
		}

		public override void onDispose()
		{
			vUnityAdsEvent																	= null;

			if(null != vInterstitialAd)
			{
			}

			vInterstitialAd																	= null;
			vReadyType																		= eReadyType.none;

			// Removing a handler that is not attached leaves the event unchanged, so dispose works
			// in any state.
			AdColony.Ads.OnRequestInterstitial												-= onRequestInterstitial;
			AdColony.Ads.OnRequestInterstitialFailed										-= onRequestInterstitialFailed;

			AdColony.Ads.OnOpened															-= onOpened;
			AdColony.Ads.OnClosed															-= onClosed;
			AdColony.Ads.OnExpiring															-= onExpiring;
			AdColony.Ads.OnIAPOpportunity													-= onIAPOpportunity;
			AdColony.Ads.OnRewardGranted													-= onRewardGranted;
			AdColony.Ads.OnCustomMessageReceived											-= onCustomMessageReceived;
		}
		
		public void onRequestInterstitial(AdColony.InterstitialAd ad_)
		{
			// An expired ad is still stored below, but the state becomes failed.
			if(false == ad_.Expired)
			{
				vReadyType																	= eReadyType.ok;
			}
			else
			{
				vReadyType																	= eReadyType.failed;
			}

			vInterstitialAd																	= ad_;
			vIsAdAvailable																	= !ad_.Expired;
			AdColony.Ads.OnRequestInterstitial												-= onRequestInterstitial;
			AdColony.Ads.OnRequestInterstitialFailed										-= onRequestInterstitialFailed;
		}
		
		public void onRequestInterstitialFailed()
		{
			vReadyType																		= eReadyType.failed;
			vIsAdAvailable																	= false;
			AdColony.Ads.OnRequestInterstitial												-= onRequestInterstitial;
			AdColony.Ads.OnRequestInterstitialFailed										-= onRequestInterstitialFailed;
		}
		
		public void onOpened(AdColony.InterstitialAd ad_)
		{
			AdColony.Ads.OnOpened															-= onOpened;
		}
		
		public void onClosed(AdColony.InterstitialAd ad_)
		{
			if(null != vUnityAdsEvent)
			{
				// Closing counts as ok whatever the viewer did, unless an earlier handler already
				// reported and cleared the listener.
				vUnityAdsEvent.onResult(this, eResult.ok);
			}

			vUnityAdsEvent																	= null;
			AdColony.Ads.OnClosed															-= onClosed;
		}
		
		public void onExpiring(AdColony.InterstitialAd ad_)
		{
			if(null != vUnityAdsEvent)
			{
				// Marks the ad unavailable; vInterstitialAd is still kept until onDispose.
				vUnityAdsEvent.onResult(this, eResult.expired);
			}

			vUnityAdsEvent																	= null;
			vIsAdAvailable																	= false;
			AdColony.Ads.OnExpiring															-= onExpiring;
		}
		
		public void onIAPOpportunity(AdColony.InterstitialAd ad_, string iapProductId_, AdColony.AdsIAPEngagementType engagement_)
		{
			AdColony.Ads.OnIAPOpportunity													-= onIAPOpportunity;

			if(null != vUnityAdsEvent)
			{
				// An in-app purchase opportunity is reported as ok.
				vUnityAdsEvent.onResult(this, eResult.ok);
			}

			vUnityAdsEvent																	= null;
		}
		
		public void onRewardGranted(string zoneId, bool success, string name, int amount)
		{
			// A granted reward gives ok and a refused one gives failed.
			if(true == success)
			{
				if(null != vUnityAdsEvent)
				{
					vUnityAdsEvent.onResult(this, eResult.ok);
				}
			}
			else
			{
				if(null != vUnityAdsEvent)
				{
					vUnityAdsEvent.onResult(this, eResult.failed);
				}
			}

			vUnityAdsEvent																	= null;
			AdColony.Ads.OnRewardGranted													-= onRewardGranted;
		}
		
		public void onCustomMessageReceived(string type, string message)
		{
			AdColony.Ads.OnCustomMessageReceived											-= onCustomMessageReceived;

			if(null != vUnityAdsEvent)
			{
				// Any custom message counts as a failed result.
				vUnityAdsEvent.onResult(this, eResult.failed);
			}

			vUnityAdsEvent																	= null;
		}
	}
}
