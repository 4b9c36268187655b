/*
 * Declares the types exchanged with the native plugin: two enums of long values, and field-only
 * classes that the connect classes' receivers fill with sFunction.jsonToClass from each reply's
 * vValue. Their string fields start as String.Empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0219

public class NativeDefine
{
	public enum Command : long { Apple = 0x50000000L }
	/// <summary>
	/// Each member is the Command.Apple value plus 1, 2 or 3.
	/// </summary>
	public enum Apple : long { ProductInfo = 0x50000001L, BuyProductInfo = 0x50000002L, AppVersionInfo = 0x50000003L }

	
	
	public class ProductInfo
	{
		public string vProductId = String.Empty;
		public string vType = String.Empty;
		public string vPrice = String.Empty;
		/// <summary>
		/// Kept as a string like every field here, so numeric use needs parsing first.
		/// </summary>
		public string vPrice_Amount_Micros = String.Empty;
		public string vPrice_Currency_Code = String.Empty;
		public string vTitle = String.Empty;
		public string vDescription = String.Empty;
		
	}
	
	
	
	public class BuyProductInfo
	{
		public string vOrderId = String.Empty;
		public string vPackageName = String.Empty;
		public string vProductId = String.Empty;
		public string vDeveloperPayload = String.Empty;
		/// <summary>
		/// These two are private, so code outside this class cannot read them from a filled object.
		/// </summary>
		private long vPurchaseTime = 0;
		private long vPurchaseState = 0;
		public string vPurchaseToken = String.Empty;
		public string vPurchaseData = String.Empty;
		public string vDataSignature = String.Empty;
		public string vType = String.Empty;
		
	}
	
	
	
	public class GameDataResponeInfo
	{
		public bool vIsViewUI = false;
		public string vTitleName = String.Empty;
		public string vSaveName = String.Empty;
		public string vSaveDesc = String.Empty;
		public string vSaveData = String.Empty;
		public string vCoverImageData = String.Empty;
	}
	
	
	
	public class AppVersionInfoResponeInfo
	{
		public string vStoreAppVersion = String.Empty;
		public string vAppVersion = String.Empty;
	}

}
