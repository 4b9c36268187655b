using UnityEngine;

namespace global
{
    //----------------------------------------------------------------------------------------------------
    // the game's shared values; root, rennotia, utillity and behavior reach them through their own sValue
    //----------------------------------------------------------------------------------------------------
    public class sValue
    {
        public static string gCryptoSalt = "YOUR_CRYPTO_SALT";
        public static Vector3 gEmptyVector3 = Vector3.zero;
    }
}
