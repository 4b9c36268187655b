/*
 * Android counterpart of the device plug-in. On init it fetches the current Unity activity and a
 * shared Java bridge object. Each command the base class hands to onRequestDevice is serialized to
 * JSON and sent to that object's onRequest method together with its command ID. Replies arrive as
 * strings through onReciver and go to the base class.
 */
using UnityEngine;
using rennotia;
using global;
using constant;
using define;

public class AndroidDevicePlugIn : DevicePlugIn<AndroidDevicePlugIn>, IDevicePlugIn
{
	AndroidJavaObject				vUnityActivity 										= null;
	AndroidJavaObject				vUnity3DConsent 									= null;

	public AndroidDevicePlugIn()
	{
	}

	public override void init()
	{
		base.init();

		AndroidJavaClass iAndroidJavaClass 											= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		vUnityActivity 																= iAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		iAndroidJavaClass 															= new AndroidJavaClass("com.dorvolio.unity3d_plugin.Unity3DConsent");
		// If the Java class or its static shared method cannot be found, this call throws and
		// vUnity3DConsent stays null. Every later onRequestDevice would then fail.
		vUnity3DConsent 															= iAndroidJavaClass.CallStatic<AndroidJavaObject>("shared", new object[0]);

		sFunction.debugLog(string.Format("AndroidDevicePlugIn  = {0}", vUnity3DConsent.ToString()));
	}

	public override void destroy()
	{
		base.destroy();
	}
	
	public override void onRequestDevice(DevicePluginStream.CommandStreamWrap _commandStreamWrap)
	{
		base.onRequestDevice(_commandStreamWrap);
		// The command ID travels as a separate argument beside the JSON, so the Java side can tag
		// its reply with it.
		vUnity3DConsent.Call("onRequest", _commandStreamWrap.vCommandID, utillity.sFunction.objectToJson(_commandStreamWrap.vCommandStream));
		sFunction.debugLog(sFunction.toString("AndroidDevicePlugIn onRequestDevice = {0}", new object[] { _commandStreamWrap.vCommandStream.vValue }));
	}
	
	public override void onRequest(DevicePluginStream.CommandStreamWrap _commandStreamWrap)
	{
		base.onRequest(_commandStreamWrap);
	}
	
	public override void onReciver(string _value)
	{
		base.onReciver(_value);
	}
}
