/*
 * Drives a pooled text label that shows a whole-number value above a unit. create takes an
 * instance from the resource pool, binds it to the unit and pushes it into the layer manager.
 * While active, each update moves the label above the unit and each late update raises it to the
 * top of the z order. doReturn removes it from the layer, and outLayer puts it back into the pool
 * under the same "game"/"numbericui" key that create pops from.
 */
using UnityEngine;

public class E_NumbericUI : Entity
{
    [SerializeField]
    private UILabel            vNumbericText = null;

    /// <summary>
    /// The unit this label follows. While null, onUpdateFromLayer leaves the position unchanged.
    /// </summary>
    private E_Unit          vUnit = null;
    /// <summary>
    /// The last value shown. The setter compares against it so the text is only rebuilt when the
    /// number actually changes.
    /// </summary>
    private float           vValue = 0f;

    public    override    void init()
    {
        vType       = define.EntityType.numbericui;
        base.init();
        useLayer    = false;
    }
    public    override    void pushGameData()
    {
        base.pushGameData();
    }
    public    override    void removeGameData()
    {
        base.removeGameData();
    }
    public    override    void enterLayer()
    {
        base.enterLayer();
        onStart();
    }
    public    override    void outLayer()
    {
        base.outLayer();
        E_GameResourceMgr.gGameResourceMgr.push("game", "numbericui", this); 
    }
    public    override    void setLayer()
    {
        base.setLayer();
    }
    public float     value
    {
        set
        {
            // Comparing to NaN is always unequal, so after onStart resets vValue to NaN the first
            // assignment always writes the text, even when that value is 0.
            if (vValue != value)
            {
                vValue = value;
                vNumbericText.text = global.sFunction.toString("{0:F0}", vValue);
            }
        }
    }

    void onStart()
    {
        // Clears any text left from the label's previous pooled use before a new value arrives.
        vNumbericText.text = string.Empty;
        vValue = float.NaN;
    }
    void onFinish()
    {
        useLayer = false;
        LayerMgr.instance.remove(this);
    }

    public    void        onParser(E_Unit _unit)
    {
        vUnit = _unit;
    }

    public    void        doReturn()
    {
        onFinish();
    }
	public    override    void onUpdateFromLayer()
    {
        if (null != vUnit)
        {
            Vector3 position = vUnit.transform.position;
            // Lifts the label by the full height of the unit's renderer bounds, so it sits at the
            // unit's top edge and not at its pivot.
            position.y += vUnit.animator.rendererBounds.size.y;
            transform.position = position;
        }
    }
	public    override    void onLateUpdateFromLayer()
    {
        zAxisTop();
    }

    public static E_NumbericUI create(E_Unit _unit)
    {
        E_NumbericUI numbericUI = E_GameResourceMgr.gGameResourceMgr.pop<E_NumbericUI>("game", "numbericui");

        if (null != numbericUI)
        {
            numbericUI.onParser(_unit);
            numbericUI.p_isLockTransform = true;
            LayerMgr.instance.push(numbericUI);
        }

        return numbericUI;
    }
}
