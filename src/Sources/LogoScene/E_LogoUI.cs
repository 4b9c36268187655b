/*
 * Logo screen entity that checks for a newer store version before moving on to the main scene.
 * onFinish starts the check, which goes straight to SceneType.main when there is no network, the
 * reply is null or isUpdateVersion finds no newer version. Otherwise it asks the player with a
 * yes/no box. Accepting opens the store through requestMarket and sets vIsFinish, after which the
 * next return of focus quits the app; declining also continues to the main scene.
 */
using UnityEngine;

//------------------------------------------------------------------------
// 로고 UI
//------------------------------------------------------------------------
public class E_LogoUI : Entity {

    /// <summary>
    /// Set only after the player accepts the update prompt; OnApplicationFocus reads it to decide
    /// whether to quit.
    /// </summary>
    bool vIsFinish = false;


    //------------------------------------------------------------------------
    // 포커스를 가져왔을경우
    //------------------------------------------------------------------------
    public override void OnApplicationFocus(bool _FocusStatus) {
        // Quits only on a focus gain after the store was opened. Losing focus, or regaining it
        // before the prompt was accepted, does nothing.
        if(_FocusStatus && vIsFinish) {
            Application.Quit();
        }
    }

    //------------------------------------------------------------------------
    // 일시정지 되었을경우
    //------------------------------------------------------------------------
    public override void OnApplicationPause(bool _PauseStatus) {
    }

    //------------------------------------------------------------------------
    // 생성자
    //------------------------------------------------------------------------
    public E_LogoUI() : base() {
    }

    //------------------------------------------------------------------------
    // 기본생성자
    //------------------------------------------------------------------------
    public override void init() {
        base.init();

        vType = define.EntityType.logo;
    }

    //------------------------------------------------------------------------
    // 데이터를 넣는다.
    //------------------------------------------------------------------------
    public override void pushGameData() {
        base.pushGameData();
    }

    //------------------------------------------------------------------------
    // 데이터를 제거한다.
    //------------------------------------------------------------------------
    public override void removeGameData() {
        base.removeGameData();
    }

    //------------------------------------------------------------------------
    // 레이어에 진입시 액션
    //------------------------------------------------------------------------
    public override void enterLayer() {
        base.enterLayer();
    }

    //------------------------------------------------------------------------
    // 레이어를 나갈때 발생하는 액션
    //------------------------------------------------------------------------
    public override void outLayer() {
        base.outLayer();
    }

    //------------------------------------------------------------------------
    // 레이어가 활성화 될때 발생하는 액션
    //------------------------------------------------------------------------
    public override void setLayer() {
        base.setLayer();
    }

    //------------------------------------------------------------------------
    // 리셋
    //------------------------------------------------------------------------
    public void onStart() {
    }

    //------------------------------------------------------------------------
    // 리셋
    //------------------------------------------------------------------------
    public void onFinish() {

        // onFinish is the only caller of the version check in this class.
        onRequestAppversion();
    }

    //------------------------------------------------------------------------
    // 타임바 터치.
    //------------------------------------------------------------------------
    public void onPressTimeBar() {
    }

    //------------------------------------------------------------------------
    // 터치
    //------------------------------------------------------------------------
    public void onPressTouch() {
    }

    // 최신버전에 대한 사항.
    //------------------------------------------------------------------------
	private void onRequestAppversion() {

        // Without a network the check is skipped and the main scene loads at once, so
        // onReciveAppversion is not reached on that path.
        if(global.sFunction.isAvailableNetwork == false) {
            global.sFunction.setScene(define.SceneType.main);
            return;
        }

        InApp.InAppMgr.requestAppVersion(this.onReciveAppversion);
    }

    private void onReciveAppversion(NativeDefine.AppVersionInfoResponeInfo _value) {

        if(_value != null) {
            if(global.sFunction.isUpdateVersion(_value.vAppVersion, _value.vStoreAppVersion)) {
                // The prompt is label text 87 formatted with the store version, and the player's
                // answer goes to onRecive.
                E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(87), _value.vStoreAppVersion), this.onRecive);
            }
            else {
                global.sFunction.setScene(define.SceneType.main);
            }
        }
        else {
            // A null reply is handled like a current version: the main scene loads.
            global.sFunction.setScene(define.SceneType.main);
        }
    }

    private void onRecive(bool _value) {

        // Yes opens the store page and arms the quit-on-focus flag without loading any scene; No
        // continues to the main scene like the other paths.
        if(_value) {
            InApp.InAppMgr.requestMarket();
            vIsFinish = true;
        }
        else {
            global.sFunction.setScene(define.SceneType.main);
        }
    }

    //------------------------------------------------------------------------
    // 업데이트
    //------------------------------------------------------------------------
    public override void onUpdateFromLayer() {
    }

    //------------------------------------------------------------------------
    // 늦은 업데이트
    //------------------------------------------------------------------------
    public override void onLateUpdateFromLayer() {
    }
}
