// Stand-in for the Java side of the game's plug-in (com.dorvolio.unity3d_plugin.Unity3DConsent) and the phone services behind it:
// device config, Google Play billing (answers unpaid), Google Play Games (a local player, kept scores, one cloud save in a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine.AndroidPlugin
{
    public class Unity3DConsent
    {
        internal static readonly Unity3DConsent instance = new Unity3DConsent();

        // the phone's state, as a person could see it
        public static bool signedIn { get; private set; }
        public static readonly Dictionary<string, string> scores = new Dictionary<string, string>();
        public static readonly List<string> owned = new List<string>();
        public static readonly List<long> vibrations = new List<long>();
        public static readonly List<string> boardsShown = new List<string>();
        public static bool networkConnected { get; set; } = true;
        static readonly List<string> gPaid = new List<string>();

        // a test's own call: the next purchase of this product comes back paid (billing otherwise answers unpaid)
        public static void payNextPurchase(string productId) { gPaid.Add(productId); }
        // a test's own call: a paid purchase that an earlier run did not consume, as the store lists it at the next start
        public static void leavePaidPurchase(string productId) { owned.Add(purchase(productId, string.Empty)); }

        public static string cloudSavePath { get { return Path.Combine(Application.persistentDataPath, "gamecenter-cloud-save.json"); } }

        public static void reset() { signedIn = false; scores.Clear(); owned.Clear(); vibrations.Clear(); boardsShown.Clear(); gPaid.Clear(); networkConnected = true; }

        // onRequest(id, json of DevicePluginStream.CommandStream): answers with a ResponesStream on a later frame
        public void onRequest(int commandId, string json)
        {
            JsonNode command = JsonNode.Parse(json);
            long category = command["vCategory"].GetValue<long>();
            long code = command["vCode"].GetValue<long>();
            string value = (string)command["vValue"] ?? string.Empty;
            bool success = true;
            string answer = string.Empty;
            switch (code)
            {
                // Mobile data is always reported as off and Wi-Fi simply follows networkConnected,
                // whereas the phone would report its real connections.
                case 0x10000002: answer = obj("vWifi", networkConnected, "vMobile", false, "vWifiConnect", networkConnected, "vMobileConnect", false); break;
                case 0x10000004: answer = obj("vBluetooth", false, "vBluetoothConnect", false); break;
                case 0x10000006: answer = "true"; break;
                case 0x10000007:
                    JsonNode v = JsonNode.Parse(value);
                    if ((bool)v["vIsUseVibrate"]) vibrations.Add((long)v["vMillisecond"]);
                    break;
                case 0x40000001:
                    JsonArray products = new JsonArray();
                    foreach (JsonNode id in JsonNode.Parse(value)["vProductIDs"].AsArray())
                        products.Add(JsonNode.Parse(obj("vProductId", (string)id, "vType", "inapp", "vPrice", "$0.99", "vTitle", (string)id, "vDescription", (string)id)));
                    answer = products.ToJsonString();
                    break;
                case 0x40000002:
                    string product = (string)JsonNode.Parse(value)["vProductID"];
                    success = gPaid.Remove(product);
                    if (success)
                    {
                        answer = purchase(product, (string)JsonNode.Parse(value)["vDevelopPayload"]);
                        owned.Add(answer);
                    }
                    else answer = "cancelled";
                    break;
                case 0x40000003:
                    JsonNode bought = JsonNode.Parse(value)["vBuyProductInfo"];
                    string token = bought == null ? null : (string)bought["vPurchaseToken"];
                    string match = owned.Find(p => (string)JsonNode.Parse(p)["vPurchaseToken"] == token);
                    success = match != null;
                    if (success) { owned.Remove(match); answer = match; }
                    break;
                case 0x40000004: answer = "[" + string.Join(",", owned) + "]"; break;
                case 0x40000005: answer = obj("vStoreAppVersion", Application.version, "vAppVersion", Application.version); break;
                case 0x60000001:
                    signedIn = bool.Parse(value);
                    answer = signedIn ? "true" : "false";
                    break;
                case 0x60000002:
                    success = signedIn;
                    if (success) { JsonNode s = JsonNode.Parse(value); scores[(string)s["vLeaderBoardID"]] = (string)s["vValue"]; }
                    break;
                case 0x60000003: success = signedIn; break;
                case 0x60000004:
                    success = signedIn;
                    if (success) boardsShown.Add(value);
                    break;
                case 0x60000005:
                    success = signedIn;
                    if (success) File.WriteAllText(cloudSavePath, value);
                    break;
                case 0x60000006:
                    success = signedIn && File.Exists(cloudSavePath);
                    if (success) answer = File.ReadAllText(cloudSavePath);
                    break;
            }
            // Game Center's answers to score, achievement, board and save are a yes or a no
            if (code >= 0x60000002 && code <= 0x60000005) answer = success ? "true" : "false";
            string respones = obj("vCommandID", commandId, "vCategory", (int)category, "vCode", (int)code, "vIsSuccess", success, "vIsError", false, "vCommandStream", json, "vValue", answer);
            UnityPlayer.UnitySendMessage("DevicePlugIn", "onReciver", respones);
        }

        static int gOrder;
        static string purchase(string product, string payload)
        {
            gOrder++;
            // Order ids and tokens come from a local counter, and the purchase data and signature
            // are empty strings. A Google Play purchase carries its purchase JSON and a signature
            // of it.
            return obj("vOrderId", "GPA.local-" + gOrder, "vPackageName", Application.identifier, "vProductId", product, "vDeveloperPayload", payload, "vPurchaseToken", "token-" + gOrder, "vPurchaseData", string.Empty, "vDataSignature", string.Empty, "vType", "inapp");
        }

        static string obj(params object[] pairs)
        {
            JsonObject o = new JsonObject();
            for (int i = 0; i < pairs.Length; i += 2) o[(string)pairs[i]] = JsonValue.Create(pairs[i + 1]);
            return o.ToJsonString();
        }
    }
}
