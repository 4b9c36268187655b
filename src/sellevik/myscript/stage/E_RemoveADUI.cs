/*
 * Holds a panel with three detail and value label pairs and three buttons, all assigned in the
 * inspector. Closing, through onPressedExit or the back button, is its only action: the panel is
 * removed from the layer and a click sound plays. onStart and onFinish run when entering and
 * leaving the layer, and both are empty.
 */
using UnityEngine;
using define;
using @global;

public class E_RemoveADUI : Entity {

    [SerializeField]
    private UILabel vFirstDetail = null;
    [SerializeField]
    private UILabel vFirstValueText = null;

    [SerializeField]
    private UILabel vSecondDetail = null;
    [SerializeField]
    private UILabel vSecondValueText = null;

    [SerializeField]
    private UILabel vThirdDetail = null;
    [SerializeField]
    private UILabel vThirdValueText = null;

    [SerializeField]
    private UIButton vFirst = null;
    [SerializeField]
    private UIButton vSecond = null;
    [SerializeField]
    private UIButton vThird = null;

    
    #region == Initialize method group ==
    public E_RemoveADUI() : base() { }
    
    public override void init()
    {
        base.init();

        vType = define.EntityType.removeadui;
    }

    public override void pushGameData()
    {
        base.pushGameData();
    }

    public override void removeGameData()
    {
        base.removeGameData();
    }

    public override void enterLayer()
    {
        base.enterLayer();
        onStart();
    }

    public override void outLayer()
    {
        base.outLayer();
        onFinish();
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    /// <summary>
    /// Closes the panel only while it is active and parented, returning true so the back press is
    /// handled here. Otherwise it returns false for other handlers.
    /// </summary>
    public override bool onBackPressed()
    {
        if (gameObject.activeSelf && null != gameObject.transform.parent)
        {
            onPressedExit();
            return true;
        }
        else
        {
            return false;
        }
    }

    public void onStart()
    {
    }

    public void onFinish()
    {

    }
    #endregion

    public override void OnEnable()
    { }
    public override void OnDisable()
    { }
    #region == button click event method group ==

    public void onPressedExit()
    {
        // The panel is removed before the click sound plays.
        LayerMgr.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }
    #endregion

    #region == change mono MonoBehaviour method group ==
    public override void onUpdateFromLayer()
    { }

    public override void onLateUpdateFromLayer()
    { }
    #endregion
}
