using UnityEngine;

//----------------------------------------------------------------------------------------------------
// the start: the one object of the first scene; brings up the managers and sets the logo scene going
//----------------------------------------------------------------------------------------------------
public class InstallObject : MonoBehaviour
{
    void Awake()
    {
        global.sValue.gInstallObject = this;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        EventActionMgr.instance.enabled = true;
        AssetsMgr.instance.enabled = true;
        SoundMgr.instance.enabled = true;
        LayerMgr.instance.enabled = true;
        TouchMgr.instance.enabled = true;
        GameDataMgr.instance.enabled = true;
    }

    void Start()
    {
        global.sFunction.setScene(define.SceneType.logo);
    }

    // the OK box's answer when the game can't go on: the app closes
    public void goGameOut()
    {
        Application.Quit();
    }
}
