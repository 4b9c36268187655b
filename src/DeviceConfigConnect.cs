/*
 * Wraps device-side requests (a debug flag, network and Bluetooth state, vibration) as static
 * helpers that send commands through the shared DevicePluginStream and route the replies back to
 * callers. Each nested command class follows the same path. request builds a CommandStreamWrap
 * with the code 0x10000000 and a per-command second code, plus an optional text or JSON payload.
 * It stores the caller's callback in a static map under the wrap's vCommandID and hands the wrap
 * to onRequest. When the stream later calls the class's reciver with a ResponesStream, the
 * callback stored under that response's vCommandID is invoked once and then removed.
 */
using System;

using rennotia;
using utillity;

public class DeviceConfigConnect
{
    public class DebugCommand
    {
        /// <summary>
        /// Holds pending callbacks keyed by vCommandID. An entry lives from request until its reply
        /// reaches reciver. A request without a caller adds nothing, so its reply is ignored.
        /// </summary>
        private static MapSafe<long, Action<DevicePluginStream.ResponesStream>> vDebugCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream>>();

        /// <summary>
        /// Sends the flag as text, since _value.ToString() yields "True" or "False". If no shared
        /// stream exists, the method returns without sending, and _caller is never called.
        /// </summary>
        public static void request(bool _value, Action<DevicePluginStream.ResponesStream> _caller = null)
        {
            if (DevicePluginStream.shared() == null)
                return;

            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000001, _value.ToString(), false, reciver);
            // reciver is both passed to createCommandStreamWrap and assigned to vfCaller, the same
            // pattern every class here uses.
            lCommandStreamWrap.vfCaller = reciver;
            // Only this command clears vIsLock after the wrap is built; the other classes keep
            // whatever createCommandStreamWrap set.
            lCommandStreamWrap.vIsLock = false;
            // The callback is registered before onRequest, so a reply that arrives even during
            // that call still finds it.
            if (_caller != null)
                vDebugCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        static void reciver(DevicePluginStream.ResponesStream _responesStream)
        {
            // Unknown IDs, including those of requests sent without a caller, are dropped. The
            // callback runs before remove, so if it throws, the entry stays in the map.
            if (vDebugCommands.isExist(_responesStream.vCommandID))
            {
                vDebugCommands.get(_responesStream.vCommandID)(_responesStream);
                vDebugCommands.remove(_responesStream.vCommandID);
            }
        }
    }

    public class NetworkInfoCommand
    {
        /// <summary>
        /// Holds pending callbacks for the network query, keyed by vCommandID and removed once the
        /// reply is handled.
        /// </summary>
        static MapSafe<long, Action<DevicePluginStream.ResponesStream,NetworksInfo>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream,NetworksInfo>>();

        /// <summary>
        /// The reply shape that jsonToClass fills from the response's vValue JSON.
        /// </summary>
        public class NetworksInfo
        {
            public bool vWifi;
            public bool vMobile;
            public bool vWifiConnect;
            public bool vMobileConnect;
        }
        public static void request(
            Action<DevicePluginStream.ResponesStream,NetworksInfo> _caller)
        {
            if (DevicePluginStream.shared() == null)
                return;

            // Sends an empty payload; this query carries no arguments, only the code pair ending
            // in 0x10000002.
            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000002, string.Empty, false, reciver);
            lCommandStreamWrap.vfCaller = reciver;
            if (_caller != null)
                vCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        static void reciver(DevicePluginStream.ResponesStream _responesStream)
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                // On success the JSON in vValue becomes a NetworksInfo. On failure the callback
                // still fires, with null in place of the info, so callers must check vIsSuccess or
                // null before reading fields.
                if (_responesStream.vIsSuccess)
                    vCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<NetworksInfo>(_responesStream.vValue));
                else
                    vCommands.get(_responesStream.vCommandID)(_responesStream, null);
                vCommands.remove(_responesStream.vCommandID);
            }
        }
    }

    public class NetworkCommand
    {
        static MapSafe<long, Action<DevicePluginStream.ResponesStream,NetworksInfo>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream,NetworksInfo>>();

        /// <summary>
        /// Unlike NetworkInfoCommand's type of the same name, this one is used both ways: request
        /// serializes it as the payload and reciver deserializes the reply into it.
        /// </summary>
        public class NetworksInfo
        {
            public bool vWifiCommand;
            public bool vMobileCommand;
            public bool vWifiConnect;
            public bool vMobileConnect;
        }
        public static void request(bool _wifiCommand, bool _mobileCommand, bool _wifiConnect, bool _mobileConnect,
            Action<DevicePluginStream.ResponesStream,NetworksInfo> _caller)
        {
            if (DevicePluginStream.shared() == null)
                return;

            // Copies the four flags into a payload object. For example, (true, false, true, false)
            // gives true for vWifiCommand and vWifiConnect and false for the other two before
            // objectToJson runs.
            NetworksInfo lNetworksInfo = new NetworksInfo();
            lNetworksInfo.vWifiCommand = _wifiCommand;
            lNetworksInfo.vMobileCommand = _mobileCommand;
            lNetworksInfo.vWifiConnect = _wifiConnect;
            lNetworksInfo.vMobileConnect = _mobileConnect;

            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000003, sFunction.objectToJson(lNetworksInfo), false, reciver);
            lCommandStreamWrap.vfCaller = reciver;
            if (_caller != null)
                vCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        static void reciver(DevicePluginStream.ResponesStream _responesStream)
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                // Uses the same success/null split as NetworkInfoCommand, with the reply parsed
                // into this class's own NetworksInfo.
                if (_responesStream.vIsSuccess)
                    vCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<NetworksInfo>(_responesStream.vValue));
                else
                    vCommands.get(_responesStream.vCommandID)(_responesStream, null);
                vCommands.remove(_responesStream.vCommandID);
            }
        }
    }

    public class BlueToothInfoCommand
    {
        static MapSafe<long, Action<DevicePluginStream.ResponesStream,NetworksInfo>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream,NetworksInfo>>();

        /// <summary>
        /// The reply shape for the Bluetooth query. It is a separate type from the other
        /// NetworksInfo classes despite the shared name.
        /// </summary>
        public class NetworksInfo
        {
            public bool vBluetooth;
            public bool vBluetoothConnect;
        }
        public static void request(bool _wifiCommand, bool _mobileCommand, bool _wifiConnect, bool _mobileConnect,
            Action<DevicePluginStream.ResponesStream,NetworksInfo> _caller)
        {
            if (DevicePluginStream.shared() == null)
                return;

            // Sends an empty payload with the code pair ending in 0x10000004.
            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000004, string.Empty, false, reciver);
            lCommandStreamWrap.vfCaller = reciver;
            if (_caller != null)
                vCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        static void reciver(DevicePluginStream.ResponesStream _responesStream)
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                // On failure the callback gets null instead of a parsed info object.
                if (_responesStream.vIsSuccess)
                    vCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<NetworksInfo>(_responesStream.vValue));
                else
                    vCommands.get(_responesStream.vCommandID)(_responesStream, null);
                vCommands.remove(_responesStream.vCommandID);
            }
        }
    }

    public class BlueToothCommand
    {
        static MapSafe<long, Action<DevicePluginStream.ResponesStream,NetworksInfo>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream,NetworksInfo>>();

        public class NetworksInfo
        {
            public bool vBluetoothCommand;
            public bool vBluetoothConnect;
        }
        public static void request(bool _bluetoothCommand, bool _bluetoothConnect,
            Action<DevicePluginStream.ResponesStream,NetworksInfo> _caller)
        {
            if (DevicePluginStream.shared() == null)
                return;

            // Builds a two-flag payload that objectToJson serializes; the reply is parsed back
            // into the same type.
            NetworksInfo lNetworksInfo = new NetworksInfo();
            lNetworksInfo.vBluetoothCommand = _bluetoothCommand;
            lNetworksInfo.vBluetoothConnect = _bluetoothConnect;

            // Uses the code pair ending in 0x10000005, with the JSON of lNetworksInfo as the
            // payload.
            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000005, sFunction.objectToJson(lNetworksInfo), false, reciver);
            lCommandStreamWrap.vfCaller = reciver;
            if (_caller != null)
                vCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        static void reciver(DevicePluginStream.ResponesStream _responesStream)
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                if (_responesStream.vIsSuccess)
                    vCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<NetworksInfo>(_responesStream.vValue));
                else
                    vCommands.get(_responesStream.vCommandID)(_responesStream, null);
                vCommands.remove(_responesStream.vCommandID);
            }
        }
    }

    public class VibrateInfoCommand
    {
        /// <summary>
        /// Callbacks here receive a plain bool rather than an info object.
        /// </summary>
        static MapSafe<long, Action<DevicePluginStream.ResponesStream,bool>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream,bool>>();

        public static void request(
            Action<DevicePluginStream.ResponesStream,bool> _caller)
        {
            if (DevicePluginStream.shared() == null)
                return;

            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000006, string.Empty, false, reciver);
            lCommandStreamWrap.vfCaller = reciver;
            if (_caller != null)
                vCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        static void reciver(DevicePluginStream.ResponesStream _responesStream)
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                // bool.Parse accepts only "True" or "False" (any case, surrounding whitespace
                // allowed). Any other vValue throws before the callback runs and before remove,
                // leaving the entry in the map. A failed reply reports false.
                if (_responesStream.vIsSuccess)
                    vCommands.get(_responesStream.vCommandID)(_responesStream, bool.Parse(_responesStream.vValue));
                else
                    vCommands.get(_responesStream.vCommandID)(_responesStream, false);
                vCommands.remove(_responesStream.vCommandID);
            }
        }
    }

    public class VibrateCommand
    {
        /// <summary>
        /// The payload shared by all three vibration requests. They use the same code pair ending
        /// in 0x10000007 and differ only in which fields they set.
        /// </summary>
        public class VibratesInfo
        {
            public bool vIsUseVibrate;
            public bool vIsRepeat;
            public long vMillisecond;
            /// <summary>
            /// Starts as an empty array, so requestStop and the single-duration request carry an
            /// empty list here. The pattern overload replaces it with the caller's array.
            /// </summary>
            public long[] vMilliseconds = new long[0];
        }
        static MapSafe<long, Action<DevicePluginStream.ResponesStream>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream>>();

        public static void requestStop(
            Action<DevicePluginStream.ResponesStream> _caller)
        {
            if (DevicePluginStream.shared() == null)
                return;

            // Only vIsUseVibrate=false is set; vIsRepeat, vMillisecond and vMilliseconds keep
            // their defaults of false, 0 and an empty array.
            VibratesInfo lVibratesInfo = new VibratesInfo();
            lVibratesInfo.vIsUseVibrate = false;

            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000007, sFunction.objectToJson(lVibratesInfo), false, reciver);
            lCommandStreamWrap.vfCaller = reciver;
            if (_caller != null)
                vCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        public static void request(long _millisecond,
            Action<DevicePluginStream.ResponesStream> _caller = null)
        {
            if (DevicePluginStream.shared() == null)
                return;

            VibratesInfo lVibratesInfo = new VibratesInfo();
            lVibratesInfo.vIsUseVibrate = true;
            // For example, request(500) sends vIsUseVibrate true, vMillisecond 500, vIsRepeat
            // false and an empty vMilliseconds.
            lVibratesInfo.vMillisecond = _millisecond;

            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000007, sFunction.objectToJson(lVibratesInfo), false, reciver);
            lCommandStreamWrap.vfCaller = reciver;
            if (_caller != null)
                vCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        /// <summary>
        /// _caller has no default here, unlike the single-duration overload, but null is still
        /// accepted and simply skips registration.
        /// </summary>
        public static void request(long[] _milliseconds,bool _isRepeat,
            Action<DevicePluginStream.ResponesStream> _caller)
        {
            if (DevicePluginStream.shared() == null)
                return;

            VibratesInfo lVibratesInfo = new VibratesInfo();
            lVibratesInfo.vIsUseVibrate = true;
            // The array reference is stored as given, so a null _milliseconds replaces the empty
            // default with null before serialization.
            lVibratesInfo.vMilliseconds = _milliseconds;
            lVibratesInfo.vIsRepeat = _isRepeat;

            DevicePluginStream.CommandStreamWrap lCommandStreamWrap = DevicePluginStream.createCommandStreamWrap(0x10000000, 0x10000007, sFunction.objectToJson(lVibratesInfo), false, reciver);
            lCommandStreamWrap.vfCaller = reciver;
            if (_caller != null)
                vCommands.push(lCommandStreamWrap.vCommandID, _caller);
            DevicePluginStream.shared().onRequest(lCommandStreamWrap);
        }

        static void reciver(DevicePluginStream.ResponesStream _responesStream)
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                // Both branches pass only the response, so callers tell success from failure
                // through vIsSuccess.
                if (_responesStream.vIsSuccess)
                    vCommands.get(_responesStream.vCommandID)(_responesStream);
                else
                    vCommands.get(_responesStream.vCommandID)(_responesStream);
                vCommands.remove(_responesStream.vCommandID);
            }
        }
    }
}
