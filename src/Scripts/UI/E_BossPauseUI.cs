/*
 * Pauses a boss stage while this panel is up, and offers to return to boss mode or to carry on.
 * enterLayer fills the two labels and calls onStopGame on the stage manager, and outLayer calls
 * onPlayGame. Continue, exit and back only remove the panel through LayerMgr. Going to the main
 * menu first ends the run with onGameOver, then removes the panel and loads the bossmodeui prefab.
 */
using UnityEngine;

public class E_BossPauseUI : Entity
{
    [SerializeField]
    UILabel vGoMainText;
    [SerializeField]
    UILabel vContinueText;

    public override void init()
    {
        base.init();

        vType = define.EntityType.bosspauseui;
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

        E_StageMgr.gStageMgr.onStopGame();
    }

    public override void outLayer()
    {
        base.outLayer();
        E_StageMgr.gStageMgr.onPlayGame();
        onFinish();
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    public override bool onBackPressed()
    {
        // Back is handled only while the panel is active and has a parent, and it closes the panel
        // like continue.
        if (gameObject.activeSelf && null != gameObject.transform.parent)
        {
            onPressedExit();
            return true;
        }

        return false;
    }

    public void onStart()
    {
        vGoMainText.text = global.sFunction.onLabelLoadText(6);
        vContinueText.text = global.sFunction.onLabelLoadText(11);
    }

    public void onFinish()
    {
        
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }

    public void onPressedGoMain()
    {
        // onGameOver runs before the panel is removed; the bossmodeui prefab loaded afterwards is
        // not kept here.
        E_StageMgr.gStageMgr.onGameOver();
        SingletonObject<LayerMgr>.instance.remove(this);

        GameObject vMainUI = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "bossmodeui");

        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressedContinue()
    {
        SingletonObject<LayerMgr>.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressedExit()
    {
        SingletonObject<LayerMgr>.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public override void onUpdateFromLayer()
    {

    }

    public override void onLateUpdateFromLayer()
    {
    }
}
