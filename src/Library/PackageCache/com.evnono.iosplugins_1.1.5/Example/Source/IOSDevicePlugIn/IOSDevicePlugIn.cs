/*
 * Sends queued device commands to native iOS code. The base class pops each queued command and
 * passes it to onRequestDevice, which turns the command stream into JSON and hands it, with its
 * command ID, to onIOSReqeust. Replies come back as strings through onReciver and go to the base
 * class.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using rennotia;
using global;

public class IOSDevicePlugIn : DevicePlugIn<IOSDevicePlugIn>, IDevicePlugIn
{
	/// <summary>
	/// "__Internal" binds to a function linked statically into the iOS app, not to a separate
	/// library.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void onIOSReqeust(int _commandid, string _value);

	//=====================================================================================================
	//function
	public IOSDevicePlugIn()
	{
	}

	public override void init()
	{
		base.init();
	}

	public override void destroy()
	{
		base.destroy();
	}

	public override void onRequestDevice(DevicePluginStream.CommandStreamWrap _commandStreamWrap)
	{
		base.onRequestDevice(_commandStreamWrap);
		string iJson = utillity.sFunction.objectToJson(_commandStreamWrap.vCommandStream);
		sFunction.debugLog(string.Format("onIOSReqeust string = {0}", iJson));
		onIOSReqeust(_commandStreamWrap.vCommandID, iJson);

	}

	public override void onReciver(string _value)
	{
		base.onReciver(_value);
	}
}
