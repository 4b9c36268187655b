/*
 * Sends Google Play store requests (product details, buying, consuming a purchase, purchase
 * records and app version) to the native plugin through DevicePluginStream, and hands each JSON
 * reply back as a typed NativeDefine object. Each nested class builds a payload and wraps it with
 * first value 0x40000000L and the flag false. It registers the caller's callback by vCommandID in
 * its own static map, then calls onRequest. Its reciver parses vValue with sFunction.jsonToClass
 * on success, or passes null on failure, and then removes the entry. Every command except
 * AppVersionInfoCommand also sets vIsLock on the wrap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utillity;

#pragma warning disable 0219

public class GoogleStoreConnect
{
	
	
	/// <summary>
	/// The request methods below do not read this field; each takes its key as the _base64
	/// argument, so callers pass it in themselves.
	/// </summary>
	public static string gBase64 = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	
	
	
	/// <summary>
	/// Looks up product details for a list of IDs and returns them as a list of
	/// NativeDefine.ProductInfo.
	/// </summary>
	public class ProductInfoCommand
	{

		
		/// <summary>
		/// A null _products still sends the request, with an empty vProductIDs list. Duplicate or
		/// null entries in _products are copied as they are.
		/// </summary>
		public static void request (String _base64, List<System.String> _products, Action<DevicePluginStream.ResponesStream, List<NativeDefine.ProductInfo>> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleStoreConnect.ProductInfoCommand.CommandInfo t_commandInfo = new GoogleStoreConnect.ProductInfoCommand.CommandInfo ();
			t_commandInfo.vBase64 = _base64;
			if (_products != null) {
				for (int t_i = 0; t_i < _products.Count; t_i++) {
					String t_id = _products [t_i];
					t_commandInfo.vProductIDs.Add (t_id);
				}
			}
			
			// 0x40000001L is the second value for this command; the first value and the false flag
			// are shared by every store command.
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x40000000L, 0x40000001L, sFunction.objectToJson (t_commandInfo), false, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			t_commandStreamWrap.vIsLock = true;
			if (_caller != null) {
				vProductInfoCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		/// <summary>
		/// Success parses vValue into List&lt;ProductInfo&gt;; failure passes null, so a null list
		/// means the lookup failed.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vProductInfoCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vProductInfoCommands.get (_responesStream.vCommandID).Invoke (_responesStream, sFunction.jsonToClass<List<NativeDefine.ProductInfo>> (_responesStream.vValue));
				} else {
					vProductInfoCommands.get (_responesStream.vCommandID).Invoke (_responesStream, null);
				}
				
				vProductInfoCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		/// <summary>
		/// Named differently from the other classes' vCommands but used the same way.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, List<NativeDefine.ProductInfo>>> vProductInfoCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, List<NativeDefine.ProductInfo>>> ();
		
		
		
		/// <summary>
		/// vProductIDs starts as an empty list, so request only appends to it.
		/// </summary>
		public class CommandInfo
		{
			public String vBase64 = System.String.Empty;
			public List<System.String> vProductIDs = new List<System.String> ();
			
			public CommandInfo ()
			{
			}
		}
		
	}

	
	/// <summary>
	/// Starts a purchase for one product and returns the plugin's NativeDefine.BuyProductInfo, or
	/// null on failure.
	/// </summary>
	public class BuyProductCommand
	{
		
		
		
		/// <summary>
		/// vDevelopPayload and vProductType are passed through as given; nothing here checks their
		/// values.
		/// </summary>
		public class CommandInfo
		{
			public string vBase64 = System.String.Empty;
			public string vProductID = System.String.Empty;
			public string vDevelopPayload = System.String.Empty;
			public string vProductType = System.String.Empty;
			public CommandInfo ()
			{
			}
		}

		
		public static void request (string _base64, string _productid, string _developPayload, string _productType, Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleStoreConnect.BuyProductCommand.CommandInfo t_commandInfo = new GoogleStoreConnect.BuyProductCommand.CommandInfo ();
			t_commandInfo.vBase64 = _base64;
			t_commandInfo.vProductID = _productid;
			t_commandInfo.vDevelopPayload = _developPayload;
			t_commandInfo.vProductType = _productType;
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x40000000L, 0x40000002L, sFunction.objectToJson (t_commandInfo), false, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			t_commandStreamWrap.vIsLock = true;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		
		/// <summary>
		/// The BuyProductInfo delivered on success is the type ConsumingProductCommand.request
		/// takes, so it can be passed straight on.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, sFunction.jsonToClass<NativeDefine.BuyProductInfo> (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, null);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		/// <summary>
		/// Callbacks waiting for purchase results.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo>> ();
		
	}

	

	
	/// <summary>
	/// Sends a BuyProductInfo back to the plugin inside the payload and receives another
	/// BuyProductInfo in reply.
	/// </summary>
	public class ConsumingProductCommand
	{
		
		
		public class CommandInfo
		{
			public string vBase64 = System.String.Empty;
			/// <summary>
			/// Serialized inside the payload as a nested object; whatever the caller passes, null
			/// included, is stored as given.
			/// </summary>
			public NativeDefine.BuyProductInfo vBuyProductInfo = null;
			public CommandInfo ()
			{
			}
		}

		
		/// <summary>
		/// Neither the key nor the purchase record is checked before sending.
		/// </summary>
		public static void request (string _base64, NativeDefine.BuyProductInfo _buyProductInfo, Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			
			GoogleStoreConnect.ConsumingProductCommand.CommandInfo t_commandInfo = new GoogleStoreConnect.ConsumingProductCommand.CommandInfo ();
			t_commandInfo.vBase64 = _base64;
			t_commandInfo.vBuyProductInfo = _buyProductInfo;
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x40000000L, 0x40000003L, sFunction.objectToJson (t_commandInfo), false, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			t_commandStreamWrap.vIsLock = true;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		
		
		/// <summary>
		/// Success parses vValue into a BuyProductInfo; failure passes null.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, sFunction.jsonToClass<NativeDefine.BuyProductInfo> (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, null);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		/// <summary>
		/// Callbacks waiting for consume results.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo>> ();
		
	}

	

	
	
	
	/// <summary>
	/// Sends only the key and receives a list of BuyProductInfo records.
	/// </summary>
	public class ConsumingProductInfoCommand
	{
		
		
		public class CommandInfo
		{
			public string vBase64 = System.String.Empty;
			
			public CommandInfo ()
			{
			}
		}

		
		public static void request (string _base64, Action<DevicePluginStream.ResponesStream, List<NativeDefine.BuyProductInfo>> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			
			GoogleStoreConnect.ConsumingProductInfoCommand.CommandInfo t_commandInfo = new GoogleStoreConnect.ConsumingProductInfoCommand.CommandInfo ();
			t_commandInfo.vBase64 = _base64;
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x40000000L, 0x40000004L, sFunction.objectToJson (t_commandInfo), false, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			t_commandStreamWrap.vIsLock = true;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}

		
		/// <summary>
		/// Success yields List&lt;BuyProductInfo&gt;, whose elements have the type
		/// ConsumingProductCommand.request accepts; failure yields null.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, sFunction.jsonToClass<List<NativeDefine.BuyProductInfo>> (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, null);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}

		
		/// <summary>
		/// Callbacks waiting for purchase-record lists.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, List<NativeDefine.BuyProductInfo>>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, List<NativeDefine.BuyProductInfo>>> ();
		
	}

	

	
	
	/// <summary>
	/// Asks for version information with no arguments, and leaves vIsLock unset.
	/// </summary>
	public class AppVersionInfoCommand
	{
		
		public static void request (Action<DevicePluginStream.ResponesStream, NativeDefine.AppVersionInfoResponeInfo> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			
			// String.Empty is sent as the payload because this command carries no data.
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x40000000L, 0x40000005L, System.String.Empty, false, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		
		/// <summary>
		/// Parses vValue into AppVersionInfoResponeInfo, or passes null on failure.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, sFunction.jsonToClass<NativeDefine.AppVersionInfoResponeInfo> (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, null);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		/// <summary>
		/// Callbacks waiting for version replies.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, NativeDefine.AppVersionInfoResponeInfo>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, NativeDefine.AppVersionInfoResponeInfo>> ();
		
	}

}
