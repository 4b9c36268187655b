using UnityEngine;

namespace global
{
    //----------------------------------------------------------------------------------------------------
    // the game's shared values; root, rennotia, utillity and behavior reach them through their own sValue
    //----------------------------------------------------------------------------------------------------
    public class sValue
    {
        public static string gCryptoSalt = "YOUR_CRYPTO_SALT";
        // the address that ErrorReport mails the log of a crash to
        public static string gFromEmail = "YOUR_ERROR_REPORT_EMAIL";
        public static Vector3 gEmptyVector3 = Vector3.zero;

        // the screen the game is laid out for, in pixels, and the pixels in one world unit
        public static int gResolutionWidth = 720;
        public static int gResolutionHeight = 1280;
        public static float gPixelToUnits = 100f;

        // the static database in StreamingAssets and the save database in the persistent-data folder
        public static string p_gStaticData = "staticdata.db";
        public static string gLocalData = "localdata.db";

        public static InstallObject gInstallObject = null;
        public static bool gDebug = false;
        public static string gClientVer = Application.version;
        // the world's clock: 0 stands it still, 1 runs it (the stage sets it)
        public static float gWorldTime = 1f;
        // how fast the map scrolls down, in world units a second, and the jump's speed-up of it
        public static float gMapSpeed = 1f;
        public static float gJumpTime = 1f;
    }
}

public class sValue : global.sValue { }

namespace rennotia { public class sValue : global.sValue { } }
namespace utillity { public class sValue : global.sValue { } }
