//----------------------------------------------------------------------------------------------------
// the native plug-in of the platform: takes the game's requests, answers through onReciver
//----------------------------------------------------------------------------------------------------
public interface IDevicePlugIn
{
    void onRequest(DevicePluginStream.CommandStreamWrap _commandStreamWrap);
    void onReciver(string _value);
}
