/*
 * Tile layer: its panel origin is shifted left and down by half the screen resolution, scaled by
 * the per-unit factor, and the panel is left disabled. Everything else goes straight to the Layer
 * base.
 */
using UnityEngine;

public class LayerTile : Layer {

    public LayerTile(GameObject _Layer)
        : base(_Layer) {

    }

    public override void init() {

        vType = define.LayerType.tile;

        base.init();

    }


    public override void initLayerPanel(UIPanel _Panel) {

        base.initLayerPanel(_Panel);

        Vector3 kPosition = _Panel.transform.localPosition;
        // Example: a height of 720 gives y = -360 times the per-unit factor.
        kPosition.x = -(@global.sValue.gResolutionWidth * 0.5f) * @global.sFunction.getResolusionPerUnits();
        kPosition.y = -(@global.sValue.gResolutionHeight * 0.5f) * @global.sFunction.getResolusionPerUnits();
        _Panel.transform.localPosition = kPosition;

        _Panel.enabled = false;
    }



    public override void destroy() {

        base.destroy();

    }

    public override void layerUpdate() {

        base.layerUpdate();

    }


}
