using UnityEngine;

namespace global
{
    //----------------------------------------------------------------------------------------------------
    // the game's shared functions; root, rennotia, utillity and behavior reach them through their own sFunction
    //----------------------------------------------------------------------------------------------------
    public class sFunction
    {
        public static Vector2 toVector2(Vector3 _value)
        {
            return new Vector2(_value.x, _value.y);
        }
    }
}
