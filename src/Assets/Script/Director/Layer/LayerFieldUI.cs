/*
 * UI layer over the field. Its panel gets an explicit render queue, is scaled on x and y by the
 * per-unit factor, and is shifted by half the resolution. Each pushed object that has a UIPanel
 * gets a depth and its own explicit queue before the base Layer stores it.
 */
using UnityEngine;

public class LayerFieldUI : Layer {

    public LayerFieldUI(GameObject _Layer)
        : base(_Layer) {

    }

    public override void init() {

        vType = define.LayerType.fieldui;

        base.init();

    }

    public override void initLayerPanel(UIPanel _Panel) {

        base.initLayerPanel(_Panel);
        _Panel.renderQueue = UIPanel.RenderQueue.Explicit;
        // The layer panel queue starts at 5000 plus 1000 per type value, so a type value of 2
        // would give 7000.
        _Panel.startingRenderQueue = 5000 + (int)vType * 1000;

        Vector3 kScale = _Panel.transform.localScale;
        kScale.x = @global.sFunction.getResolusionPerUnits();
        kScale.y = @global.sFunction.getResolusionPerUnits();
        kScale.z = 1f;
        _Panel.transform.localScale = kScale;

        Vector3 kPosition = _Panel.transform.localPosition;
        kPosition.x = -(@global.sValue.gResolutionWidth * 0.5f) * @global.sFunction.getResolusionPerUnits();
        kPosition.y = -(@global.sValue.gResolutionHeight * 0.5f) * @global.sFunction.getResolusionPerUnits();
        _Panel.transform.localPosition = kPosition;

    }

    public override void push(Entity _Object) {


        // A null object is dropped before it reaches the base push.
        if (null == _Object) {
            return;
        }

        UIPanel kUIPanel = _Object.GetComponent<UIPanel>();
        if (null != kUIPanel) {
            kUIPanel.depth = vRenderQueue + pushPanelDepthSort();
            kUIPanel.renderQueue = UIPanel.RenderQueue.Explicit;
            // Pushed panels use 3000 plus the raw type value, not the 5000-based queue of the
            // layer panel.
            kUIPanel.startingRenderQueue = 3000 + (int)vType;
        }

        base.push(_Object);

    }

    public override void destroy() {

        base.destroy();

    }

    public override void layerUpdate() {

        base.layerUpdate();

    }


}
