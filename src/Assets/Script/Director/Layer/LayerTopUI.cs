/*
 * Top UI layer. Its panel renders in an explicit queue of 5000 plus 1000 per type value. A pushed
 * object with a UIPanel takes the layer render queue plus the next sort offset as its depth before
 * the base stores it.
 */
using UnityEngine;

public class LayerTopUI : Layer {

    public LayerTopUI(GameObject _Layer)
        : base(_Layer) {

    }

    public override void init() {

        vType = define.LayerType.topui;

        base.init();

    }


    public override void destroy() {

        base.destroy();

    }

    public override void layerUpdate() {

        base.layerUpdate();

    }

    public override void initLayerPanel(UIPanel _Panel) {

        base.initLayerPanel(_Panel);
        _Panel.renderQueue = UIPanel.RenderQueue.Explicit;
        _Panel.startingRenderQueue = 5000 + (int)vType * 1000;

    }

    public override void push(Entity _Object) {

        // A null object ends the push without touching the base.
        if (null == _Object) {
            return;
        }

        UIPanel kUIPanel = _Object.GetComponent<UIPanel>();
        if (null != kUIPanel) {
            kUIPanel.depth = vRenderQueue + pushPanelDepthSort();
        }

        base.push(_Object);

    }

}
