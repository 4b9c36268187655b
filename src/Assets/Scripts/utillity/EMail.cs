using UnityEngine;

namespace utillity
{
    //----------------------------------------------------------------------------------------------------
    // a mail written through the Unity API: the device's mail app opens with it (mailto link)
    //----------------------------------------------------------------------------------------------------
    public class EMail
    {
        public static void sendUsedUnityApi(string _address, string _subject, string _body)
        {
            Application.OpenURL(string.Format("mailto:{0}?subject={1}&body={2}", _address,
                System.Uri.EscapeDataString(_subject), System.Uri.EscapeDataString(_body)));
        }
    }
}
