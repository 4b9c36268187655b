/*
 * Scrolls a column of screen-high sprites downward and moves each sprite that drops a screen below
 * p_Offset to the top, so a fixed set of sprites covers an endless scroll. onStart must run first:
 * it reads one screen's world height and stacks the sprites upward from p_Offset. After that, each
 * onUpdateMove call lowers every sprite by the given distance. An optional IMapConnect is told
 * about each placement and each wrap, first viewToHide and then hideToView. The sprite just
 * beneath the new place is passed as the front one, so the map can decide what the sprite shows.
 */
using UnityEngine;

//----------------------------------------------------------------------------------------------------
// the map that tells a vertical scroll what to show on each sprite as it comes into view
//----------------------------------------------------------------------------------------------------
public interface IMapConnect
{
    bool hideToView(SpriteRenderer _frontRenderer, SpriteRenderer _spriteRenderer, SpriteContainVScroll2D _scroll, float _dir);
    bool viewToHide(SpriteRenderer _frontRenderer, SpriteRenderer _spriteRenderer, SpriteContainVScroll2D _scroll, float _dir);
}

//----------------------------------------------------------------------------------------------------
// screen-high sprites stacked upward that scroll down and wrap back on top
//----------------------------------------------------------------------------------------------------
public class SpriteContainVScroll2D : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer[] vSprites = new SpriteRenderer[0];

    private Vector2 vOffset = Vector2.zero;
    private IMapConnect vMapConnect = null;
    private float vHeight = 0f;

    public Vector2 p_Offset { get { return vOffset; } set { vOffset = value; } }
    public IMapConnect mapConnect { get { return vMapConnect; } set { vMapConnect = value; } }

    // the screen's corners in the world
    public Vector3[] screenConner
    {
        get { return global.sFunction.getBoundConner(LayerMgr.instance.p_WorldCamera); }
    }

    public void onStart()
    {
        vHeight = global.sFunction.worldRect().height;
        for (int i = 0; i < vSprites.Length; ++i)
        {
            vSprites[i].transform.localPosition = new Vector3(vOffset.x, vOffset.y + vHeight * i, 0f);
            if (null != vMapConnect)
                vMapConnect.hideToView(i > 0 ? vSprites[i - 1] : null, vSprites[i], this, -1f);
        }
    }

    public void onUpdateMove(float _distance)
    {
        for (int i = 0; i < vSprites.Length; ++i)
        {
            Transform kTrans = vSprites[i].transform;
            Vector3 kPos = kTrans.localPosition;
            kPos.y -= _distance;
            // A sprite wraps once it is a full screen below the offset. For example, with height
            // 10, offset y 0 and three sprites, a sprite moved to -10.5 passes the test and rises
            // by 30 to 19.5. That puts it one screen above the sprite that was on top, so the
            // column has no gap.
            if (kPos.y <= vOffset.y - vHeight)
            {
                // Adding the length before the modulo keeps the index from going negative: index 0
                // takes the last sprite as its front, and index i takes i-1.
                SpriteRenderer kFront = vSprites[(i + vSprites.Length - 1) % vSprites.Length];
                if (null != vMapConnect)
                    vMapConnect.viewToHide(kFront, vSprites[i], this, -1f);
                kPos.y += vHeight * vSprites.Length;
                if (null != vMapConnect)
                    vMapConnect.hideToView(kFront, vSprites[i], this, -1f);
            }
            kTrans.localPosition = kPos;
        }
    }
}
