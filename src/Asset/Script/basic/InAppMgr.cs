/*
 * Wraps the store plugin's asynchronous commands for product lookup, unconsumed purchases, buying,
 * consuming and the app version. Each request except requestMarket stores the caller's callback in
 * a static field and returns at once if one is already pending. It then passes a matching static
 * receiver to a GoogleStoreConnect command, and the receiver converts the native result and
 * invokes the stored callback. Product lookup fills the shared productInfos cache, which the buy
 * and consume receivers use to map a product id back to its ProductInfo, so lookup should run
 * before them.
 */
using UnityEngine;
using System.Collections.Generic;
using sch;
using rennotia;

namespace InApp
{
	public class InAppMgr
	{
		
		/// <summary>
		/// requestProductInfo builds its query from matching literals rather than these fields, so
		/// an id changed here must also be changed there.
		/// </summary>
		public static string gInApp_01 = "com.dorvolio.turnundead.buy1";
		public static string gInApp_02 = "com.dorvolio.turnundead.buy2";
		public static string gInApp_03 = "com.dorvolio.turnundead.buy3";
		public static string gInApp_04 = "com.dorvolio.turnundead.buy4";
		public static string gInApp_05 = "com.dorvolio.turnundead.buy5";
		public static string gInApp_06 = "com.dorvolio.turnundead.buy6";
		public static string gInApp_07 = "com.dorvolio.turnundead.buy7";

		/// <summary>
		/// Filled by reciverProductInfo, keyed by product id.
		/// </summary>
		static Map<string, ProductInfo> gProductInfos = new Map<string, ProductInfo>();

		public static Map<string, ProductInfo> productInfos
		{
			get
			{
				return gProductInfos;
			}
		}

		/// <summary>
		/// While this is set, requestProductInfo returns without querying the store.
		/// </summary>
		static System.Action<List<ProductInfo>, object> gFNProductInfo = null;
		public static void requestProductInfo(System.Action<List<ProductInfo>, object> _caller)
		{
			if (null != gFNProductInfo) return;

			// Emptied before the query so that entries from an earlier response are not kept.
			gProductInfos.allRemove();

			List<string> t = new List<string>();
			t.Add("com.dorvolio.turnundead.buy1");
			t.Add("com.dorvolio.turnundead.buy2");
			t.Add("com.dorvolio.turnundead.buy3");
			t.Add("com.dorvolio.turnundead.buy4");
			t.Add("com.dorvolio.turnundead.buy5");
			t.Add("com.dorvolio.turnundead.buy6");
			t.Add("com.dorvolio.turnundead.buy7");

			gFNProductInfo = _caller;
			
			GoogleStoreConnect.ProductInfoCommand.request(GoogleStoreConnect.gBase64, t, reciverProductInfo);
		}

		/// <summary>
		/// Builds one ProductInfo per returned store entry, caches it by id and keeps the native
		/// object in vOrigin. On failure or a null list the caller still receives an empty list
		/// together with the raw value.
		/// </summary>
		public static void reciverProductInfo(DevicePluginStream.ResponesStream _origin, List<NativeDefine.ProductInfo> _value)
		{
			List<ProductInfo> t = new List<ProductInfo>();

			if(true == _origin.vIsSuccess && null != _value)
			{
				for(int i =0;i < _value.Count;i++)
				{
					ProductInfo info = new ProductInfo();
					info.vProductId = _value[i].vProductId;
					info.vType = _value[i].vType;
					info.vPrice = _value[i].vPrice;
					info.vPrice_Amount_Micros  = _value[i].vPrice_Amount_Micros ;
					info.vPrice_Currency_Code  = _value[i].vPrice_Currency_Code ;
					info.vTitle = _value[i].vTitle;
					info.vDescription = _value[i].vDescription;
					info.vOrigin = _value[i];


					t.Add(info);
					gProductInfos.push(info.vProductId, info);
				}
			}

			if(null != gFNProductInfo)
			{
				gFNProductInfo(t, _value);
			}
		}

		static System.Action<List<ConsumInfo>, object> gFNConsumList = null;
		public static void requestConsumingProductInfo(System.Action<List<ConsumInfo>, object> _caller)
		{
			if (null != gFNConsumList) return;
			gFNConsumList = _caller;

			GoogleStoreConnect.ConsumingProductInfoCommand.request(GoogleStoreConnect.gBase64,  reciveConsumingProductInfo);

		}

		/// <summary>
		/// Pairs each unconsumed purchase with its cached ProductInfo. The callback runs only on
		/// success, but it is cleared in every case so that a later request can proceed.
		/// </summary>
		public static void reciveConsumingProductInfo(DevicePluginStream.ResponesStream _origin, List<NativeDefine.BuyProductInfo> _value)
		{
			if (true == _origin.vIsSuccess && null != _value)
			{
				List<ConsumInfo> t = new List<ConsumInfo>();
				for(int i =0;i < _value.Count;i++)
				{
					ConsumInfo info = new ConsumInfo();
					info.vProductInfo = productInfos.get(_value[i].vProductId);
					info.vOrigin = _value[i];

					t.Add(info);
				}

				if(null != gFNConsumList)
				{
					gFNConsumList(t, _value);
				}
			}

			gFNConsumList = null;
		}

		static System.Action<ProductInfo, object> gFNBuy = null;
		public static void requestBuyProductInfo(string _productid, System.Action<ProductInfo, object> _caller)
		{
			if (null != gFNBuy) return;
			gFNBuy = _caller;

			// Passes sValue.gCryptoSalt and the purchase type "inapp"; the reply arrives in
			// reciveBuyProductInfo.
			GoogleStoreConnect.BuyProductCommand.request(GoogleStoreConnect.gBase64, _productid, sValue.gCryptoSalt, "inapp", reciveBuyProductInfo);
		}

		/// <summary>
		/// The callback fires only for a successful, non-null purchase, yet it is cleared on every
		/// reply.
		/// </summary>
		public static void reciveBuyProductInfo(DevicePluginStream.ResponesStream _origin, NativeDefine.BuyProductInfo _buyProductInfo)
		{
			sFunction.debugLog("reciveBuyProductInfo"); 

			if (_origin.vIsSuccess && null != _buyProductInfo)
			{
				if (null != gFNBuy)
				{
					gFNBuy(productInfos.get(_buyProductInfo.vProductId), _buyProductInfo);
				}
			}

			gFNBuy = null;
		}

		static System.Action<ProductInfo, object> gFNConsum = null;
		/// <summary>
		/// _buyInfo must be a NativeDefine.BuyProductInfo, as handed to the buy and consume-list
		/// callbacks; any other object returns before the callback is stored.
		/// </summary>
		public static void requestConsuming(object _buyInfo, ProductInfo _productInfo, System.Action<ProductInfo, object> _caller)
		{
			if (null != gFNConsum) return;

			NativeDefine.BuyProductInfo b = _buyInfo as NativeDefine.BuyProductInfo;
			if (null == b) return;

			gFNConsum = _caller;

			GoogleStoreConnect.ConsumingProductCommand.request(GoogleStoreConnect.gBase64,  b, reciveConsuming);
		}

		public static void reciveConsuming(DevicePluginStream.ResponesStream _origin, NativeDefine.BuyProductInfo _value)
		{
			// The callback is copied and cleared before being invoked, so it may start another
			// consume itself.
			System.Action<ProductInfo, object> fnConsum = gFNConsum;
			gFNConsum = null;

			if (_origin.vIsSuccess && null != _value)
			{
				if(null != fnConsum)
				{
					fnConsum(productInfos.get(_value.vProductId), _value);
				}
			}
		}

		public static void requestMarket()
		{
			Application.OpenURL("market://details?id=com.dorvolio.TurnUndead");
		}

		static System.Action<NativeDefine.AppVersionInfoResponeInfo> gFNAppVersion = null;
		public static void requestAppVersion(System.Action<NativeDefine.AppVersionInfoResponeInfo> _fnAppVersion)
		{
			if (null != gFNAppVersion) return;
			gFNAppVersion = _fnAppVersion;

			GoogleStoreConnect.AppVersionInfoCommand.request(reciveAppVersion);
		}

		/// <summary>
		/// A failed reply still reaches the caller, as null; a successful reply carrying a null
		/// value is not forwarded.
		/// </summary>
		public static void reciveAppVersion(DevicePluginStream.ResponesStream _origin, NativeDefine.AppVersionInfoResponeInfo _value)
		{
			if(_origin.vIsSuccess)
			{
				if(null != _value && null != gFNAppVersion)
				{
					gFNAppVersion(_value);
				}
			}
			else
			{
				if (null != gFNAppVersion)
				{
					gFNAppVersion(null);
				}
			}

			gFNAppVersion = null;
		}
	}
}
