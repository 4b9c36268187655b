/*
 * Shows the pause menu. Entering the layer fills three localized labels and stops the game, and
 * leaving the layer resumes it. Restart clears both resurrection flags and restarts the stage,
 * go-to-main calls onGameOver, and continue and exit only close the panel. Each button removes the
 * panel and plays the same click sound.
 */
using UnityEngine;
using define;
using behavior;
using @global;

public class E_PauseUI : Entity
{
    [SerializeField]
    private UILabel vReStartText = null;
    [SerializeField]
    private UILabel vGoMainText = null;
    [SerializeField]
    private UILabel vContinueText = null;

    #region == Initialize method group ==
    public E_PauseUI() : base() { }
    
    public override void init()
    {
        base.init();

        vType = define.EntityType.pauseui;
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
        // The game stops after the labels are filled. outLayer calls onPlayGame to undo this.
        E_StageMgr.gStageMgr.onStopGame();
    }

    public override void outLayer()
    {
        base.outLayer();
        // Play resumes whenever the panel leaves the layer, whichever button removed it.
        E_StageMgr.gStageMgr.onPlayGame();
        onFinish();
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    /// <summary>
    /// Closes the panel only while it is active and parented, returning true so the back press is
    /// handled here.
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
        vReStartText.text = @global.sFunction.onLabelLoadText(5);
        vGoMainText.text = @global.sFunction.onLabelLoadText(6);
        vContinueText.text = @global.sFunction.onLabelLoadText(11);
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
    public void onPressedRestart()
    {
        InGameInfomation inGame = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
        // Both flags are cleared so that they do not carry into the restarted run.
        inGame.isResurrection = false;
        inGame.isGemResurrection = false;

        // The restart is requested before this panel is removed from the layer.
        E_StageMgr.gStageMgr.onGameRestart();
        LayerMgr.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressedGoMain()
    {
        // Ends the run through onGameOver, then removes this panel.
        E_StageMgr.gStageMgr.onGameOver();
        LayerMgr.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressedContinue()
    {
        LayerMgr.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressedExit()
    {
        LayerMgr.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }
    #endregion

    #region == change mono MonoBehaviour method group ==
    public override void onUpdateFromLayer()
    {}

    public override void onLateUpdateFromLayer()
    {}
    #endregion
}
