using UnityEngine;
using System;
using rennotia;

public class DevicePluginStream
{
	//=====================================================================================================
	//function
	static int gCommandCount = 0;
	
	public static DevicePluginStream.CommandStreamWrap createCommandStreamWrap(long _category, long _code, string _value, bool _isLock, Action<ResponesStream> _caller)
	{
		CommandStreamWrap iCommandStreamWrap 						= new CommandStreamWrap();
		iCommandStreamWrap.vCommandID 								= ++gCommandCount;
		iCommandStreamWrap.vIsLock 									= _isLock;
		iCommandStreamWrap.vfCaller 								= _caller;
		iCommandStreamWrap.vCommandStream 							= new CommandStream();
		iCommandStreamWrap.vCommandStream.vCommandID 				= iCommandStreamWrap.vCommandID;
		iCommandStreamWrap.vCommandStream.vCategory 				= _category;
		iCommandStreamWrap.vCommandStream.vCode 					= _code;
		iCommandStreamWrap.vCommandStream.vValue 					= _value;
		return iCommandStreamWrap;
	}

	public static IDevicePlugIn shared()
	{
		#if (UNITY_IOS || UNITY_EDITOR) && !NOT_PLUGIN
		return IOSDevicePlugIn.instance;

		#elif (UNITY_ANDROID || UNITY_EDITOR) && !NOT_PLUGIN
		return AndroidDevicePlugIn.instance;
		
		#else
		return DummyDevicePlugIn.instance;
		
		#endif
	}
	
	//=====================================================================================================
	//class
	public class CommandStream
	{
		//===========================================================
		//declare
		public long 									vCommandID 				= 0;
		public long 									vCategory 				= 0;
		public long 									vCode 					= 0;
		public string 									vValue        			= string.Empty;
	}
	
	public class ResponesStream
	{
		//===========================================================
		//declare
		public int 										vCommandID = 0;
		public int 										vCategory = 0;
		public int 										vCode = 0;

		public bool 									vIsSuccess = false;
		public bool 									vIsError = false;
		
		public string 									vCommandStream = string.Empty;
		public string 									vValue = string.Empty;
	}
	
	public class CommandStreamWrap
	{
		//===========================================================
		//declare
		public int 										vCommandID = 0;
		public bool 									vIsLock = false;
		public CommandStream 							vCommandStream = null;
		public Action<ResponesStream> 					vfCaller = null;
	}
}
