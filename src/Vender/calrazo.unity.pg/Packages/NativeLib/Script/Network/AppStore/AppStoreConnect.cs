/*
 * Sends App Store product queries, purchases and app version lookups to the native plugin through
 * DevicePluginStream and hands the decoded replies back to callbacks. Each command class
 * serializes its parameters to JSON, wraps them in a command stream tagged with the Apple command
 * and a sub-command, stores the caller under the stream's command ID, and sends it. Its static
 * reciver looks up the caller by the ID in the reply, passes the deserialized value on success or
 * null on failure, and then removes the entry, so each caller runs at most once. Both consuming
 * commands answer their callers at once with empty results. No callback runs when there is no
 * plugin stream.
 */
using rennotia;
using utillity;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AppStoreConnect
{
    
	public AppStoreConnect ()
	{
	}

    /// <summary>
    /// Queries product details for a list of product IDs.
    /// </summary>
    public class ProductInfoCommand
    {
        /// <summary>
        /// Serialized to JSON as the command payload.
        /// </summary>
        public class CommandInfo
        {
            public string vBase64 = string.Empty;
            public List<string> vProductIDs = new List<string>();
        }

        /// <summary>
        /// Callbacks waiting for a reply, keyed by the command ID of the stream they were sent
        /// with.
        /// </summary>
        static MapSafe<long, Action<DevicePluginStream.ResponesStream, List<NativeDefine.ProductInfo>>> vProductInfoCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream, List<NativeDefine.ProductInfo>>>();
        /// <summary>
        /// Returns without invoking _caller when no plugin stream exists; a null product list sends
        /// an empty list.
        /// </summary>
        public static void request(string _base64, List<string> _products, Action<DevicePluginStream.ResponesStream, List<NativeDefine.ProductInfo>> _caller)
        {
            if (null == DevicePluginStream.shared())
            {
                return;
            }

            var info = new CommandInfo();
            info.vBase64 = _base64;

            if (null != _products)
            {
                for (int i = 0; i < _products.Count; ++i)
                {
                    var product = _products[i];
                    info.vProductIDs.Add(product);
                }
            }

            // reciver is given both to the stream factory and to vfCaller, so the reply is routed
            // to this class's handler.
            var lo = DevicePluginStream.createCommandStreamWrap((long)NativeDefine.Command.Apple, (long)NativeDefine.Apple.ProductInfo, sFunction.objectToJson(info), false, reciver);
            lo.vfCaller = reciver;
            // The purchase-related commands set vIsLock; the version lookup below leaves it unset.
            lo.vIsLock = true;
            // The caller is stored before the request is sent so that a reply can find it; with a
            // null caller nothing is stored and the reply is ignored.
            if (null != _caller) { vProductInfoCommands.push((long)lo.vCommandID, _caller); }
            DevicePluginStream.shared().onRequest(lo);
        }
        /// <summary>
        /// Example: a request sent with command ID 7 stores its callback under 7; a successful
        /// reply carrying ID 7 invokes it with the parsed list and then removes key 7, so a second
        /// reply with ID 7 finds nothing and is dropped.
        /// </summary>
        static Action<DevicePluginStream.ResponesStream> reciver = (_responesStream) =>
        {
            if (vProductInfoCommands.isExist(_responesStream.vCommandID))
            {
                if (true == _responesStream.vIsSuccess)
                {
                    vProductInfoCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<List<NativeDefine.ProductInfo>>(_responesStream.vValue));
                }
                else { vProductInfoCommands.get(_responesStream.vCommandID)(_responesStream, null); }

                vProductInfoCommands.remove(_responesStream.vCommandID);
            }
        };
    }

    /// <summary>
    /// Starts a purchase of one product; the reply is parsed as a BuyProductInfo, or null is passed
    /// on failure.
    /// </summary>
    public class BuyProductCommand
    {
        public class CommandInfo
        {
            public string vBase64 = string.Empty;
            public string vProductID = string.Empty;
            public string vDevelopPayload = string.Empty;
            public string vProductType = string.Empty;
        }

        static MapSafe<long, Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo>>();
        /// <summary>
        /// Same flow as the product query, with the product ID, developer payload and product type
        /// carried in the JSON payload.
        /// </summary>
        public static void request(string _base64, string _productid, string _developPayload, string _productType, Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo> _caller)
        {
            if (null == DevicePluginStream.shared())
            {
                return;
            }

            var info = new CommandInfo();
            info.vBase64 = _base64;
            info.vProductID = _productid;
            info.vDevelopPayload = _developPayload;
            info.vProductType = _productType;


            var lo = DevicePluginStream.createCommandStreamWrap((long)NativeDefine.Command.Apple, (long)NativeDefine.Apple.BuyProductInfo, sFunction.objectToJson(info), false, reciver);
            lo.vfCaller = reciver;
            lo.vIsLock = true;
            if (null != _caller) { vCommands.push((long)lo.vCommandID, _caller); }
            DevicePluginStream.shared().onRequest(lo);
        }
        /// <summary>
        /// Matches replies to callers by command ID and removes each entry after its single
        /// invocation.
        /// </summary>
        static Action<DevicePluginStream.ResponesStream> reciver = (_responesStream) =>
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                if (true == _responesStream.vIsSuccess)
                {
                    vCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<NativeDefine.BuyProductInfo>(_responesStream.vValue));
                }
                else { vCommands.get(_responesStream.vCommandID)(_responesStream, null); }

                vCommands.remove(_responesStream.vCommandID);
            }
        };

    }


    /// <summary>
    /// Consumption request; the caller is answered at once with default objects.
    /// </summary>
    public class ConsumingProductCommand
    {
        public class CommandInfo
        {
            public NativeDefine.BuyProductInfo vBuyProductInfo;
            public string vBase64 = string.Empty;            
        }

        static MapSafe<long, Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo>>();
        /// <summary>
        /// Sends nothing to the plugin; when a stream exists, it calls _caller synchronously with a
        /// new ResponesStream and a new BuyProductInfo before returning.
        /// </summary>
        public static void request(string _base64, NativeDefine.BuyProductInfo _buyProductInfo, Action<DevicePluginStream.ResponesStream, NativeDefine.BuyProductInfo> _caller)
        {
            if (null == DevicePluginStream.shared())
            {
                return;
            }

            if(null != _caller)
            {                
                _caller(new DevicePluginStream.ResponesStream(), new NativeDefine.BuyProductInfo());
            }
        }
        /// <summary>
        /// Decodes a reply as a BuyProductInfo, or passes null on failure, for callbacks stored
        /// under the reply's command ID.
        /// </summary>
        static Action<DevicePluginStream.ResponesStream> reciver = (_responesStream) =>
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                if (true == _responesStream.vIsSuccess)
                {
                    vCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<NativeDefine.BuyProductInfo>(_responesStream.vValue));
                }
                else { vCommands.get(_responesStream.vCommandID)(_responesStream, null); }

                vCommands.remove(_responesStream.vCommandID);
            }
        };
    }

    /// <summary>
    /// Query for consumable purchase records; the caller is answered at once.
    /// </summary>
    public class ConsumingProductInfoCommand
    {
        public class CommandInfo
        {
            public string vBase64 = string.Empty;
        }

        static MapSafe<long, Action<DevicePluginStream.ResponesStream, List<NativeDefine.BuyProductInfo>>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream, List<NativeDefine.BuyProductInfo>>>();
        /// <summary>
        /// When a stream exists, it calls _caller synchronously with a new ResponesStream and an
        /// empty list, without contacting the plugin.
        /// </summary>
        public static void request(string _base64, Action<DevicePluginStream.ResponesStream, List<NativeDefine.BuyProductInfo>> _caller)
        {
            if (null == DevicePluginStream.shared())
            {
                return;
            }

            if(null != _caller)
            {
                _caller(new DevicePluginStream.ResponesStream(), new List<NativeDefine.BuyProductInfo>());
            }
        }
        static Action<DevicePluginStream.ResponesStream> reciver = (_responesStream) =>
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                if (true == _responesStream.vIsSuccess)
                {
                    vCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<List<NativeDefine.BuyProductInfo>>(_responesStream.vValue));
                }
                else { vCommands.get(_responesStream.vCommandID)(_responesStream, null); }

                vCommands.remove(_responesStream.vCommandID);
            }
        };
    }

    /// <summary>
    /// Asks the native side for app version information; the request carries an empty payload.
    /// </summary>
    public class AppVersionInfoCommand
    {
        static MapSafe<long, Action<DevicePluginStream.ResponesStream, NativeDefine.AppVersionInfoResponeInfo>> vCommands = new MapSafe<long, Action<DevicePluginStream.ResponesStream, NativeDefine.AppVersionInfoResponeInfo>>();
        public static void request(Action<DevicePluginStream.ResponesStream, NativeDefine.AppVersionInfoResponeInfo> _caller)
        {
            if (null == DevicePluginStream.shared())
            {
                return;
            }
            var lo = DevicePluginStream.createCommandStreamWrap((long)NativeDefine.Command.Apple, (long)NativeDefine.Apple.AppVersionInfo, string.Empty, false, reciver);
            lo.vfCaller = reciver;
            if (null != _caller) { vCommands.push((long)lo.vCommandID, _caller); }
            DevicePluginStream.shared().onRequest(lo);
        }
        /// <summary>
        /// On success the reply value is parsed as AppVersionInfoResponeInfo; on failure the
        /// callback gets null; in both cases the entry is then removed.
        /// </summary>
        static Action<DevicePluginStream.ResponesStream> reciver = (_responesStream) =>
        {
            if (vCommands.isExist(_responesStream.vCommandID))
            {
                if (true == _responesStream.vIsSuccess)
                {
                    vCommands.get(_responesStream.vCommandID)(_responesStream, sFunction.jsonToClass<NativeDefine.AppVersionInfoResponeInfo>(_responesStream.vValue));
                }
                else { vCommands.get(_responesStream.vCommandID)(_responesStream, null); }

                vCommands.remove(_responesStream.vCommandID);
            }
        };
    }


}
