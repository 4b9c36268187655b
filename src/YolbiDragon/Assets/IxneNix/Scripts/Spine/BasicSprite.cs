/*
 * Shows a sprite that can be cropped to a fraction of its texture rect and anchored at a
 * normalized pivot, and sizes a collider to match. onLoadSprite stores the original sprite,
 * texture and texture rect, and derives center from the sprite's bounds. sizePer and center are
 * clamped to 0 to 1, and onRendererSprite builds a new Sprite from the original texture using the
 * cropped rect and that pivot. Size math treats 0.01 world units as one pixel and multiplies by
 * sizePer, and world sizes also apply lossy scale. The animation callbacks are empty hooks.
 */
using UnityEngine;
using Spine.Unity;
using rennotia;
using global;
using global::data.json;
using net.syvavo.sdk.parser;
using net.syvavo.sdk.info;
using behavior;

public class BasicSprite : MonoBehaviour
{
	[SerializeField]
	protected SpriteRenderer vSpriteRenderer;
	/// <summary>
	/// The original sprite is kept so that each crop starts from the full texture rect, not from
	/// the previous crop.
	/// </summary>
	protected Sprite vOriginSprite;
	protected Texture2D vOriginTexture2D;
	[SerializeField]
	protected BasicCollider vUnitCollider;
	/// <summary>
	/// Pixel rect of the loaded sprite within its texture; all crop and size math is measured
	/// against it.
	/// </summary>
	private Rect vTextureRect = new Rect();
	protected IAnimationFuction vSpineFuction;
	private Vector3[] vRendererConner = new Vector3[4];
	private Vector2 vCenter = Vector2.zero;
    private Vector2 vSizePer = Vector2.one;

	public Vector3[] rendererConner
	{
		get 
		{			
			Bounds BasicState;
			BasicState = vSpriteRenderer.bounds;
			// Fills the reused corner buffer from the renderer's current bounds and returns it.
			return sFunction.getBoundConner(BasicState, ref vRendererConner);
		}
	}

    public Bounds bound
    {
        get
        {
            return vSpriteRenderer.bounds;
        }
    }

    public Vector2 min
    {
        get
        {
            return rendererConner[0];
        }
    }

    public Vector2 max
    {
        get
        {
            return rendererConner[2];
		}
	}

    public Vector2 worldSize
    {
        get
        {
			// For example, a 200 by 100 pixel rect with sizePer (0.5, 1) and scale 1 gives a size
			// of (1, 1).
			Vector2 Result =  sFunction.toVector2(vTextureRect.width * 0.01f * vSizePer.x, vTextureRect.height * 0.01f * vSizePer.y);
            Result.x *= this.transform.lossyScale.x;
            Result.y *= this.transform.lossyScale.y;
			return Result;
        }
    }

    public Vector2 worldBottom
    {
        get
        {
            Vector2 Size = sFunction.toVector2(vTextureRect.width * 0.01f * vSizePer.x, vTextureRect.height * 0.01f * vSizePer.y);
            Size.x *= this.transform.lossyScale.x;
			Size.y *= this.transform.lossyScale.y;
            Vector2 Distance = sFunction.toVector2(Size.x * (center.x - 0.5f), Size.y * (center.y - 0.5f) * -1);
            Vector3 Result = this.transform.position;
            // x shifts by the size times (center.x - 0.5) and y drops by the size times center.y.
            // For example, a center.y of 0 leaves y at the position, and 1 lowers it by the full
            // height.
            Result.x += Size.x * (center.x - 0.5f);
            Result.y += Size.y * (center.y) * -1;
            return Result;
        }
    }

    public Vector2 sizePer
    {
        get
        {
            return vSizePer;
        }
        set
        {
            // Routes through the per-axis setters so that each component is clamped.
            sizeXPer = value.x;
            sizeYPer = value.y;
        }
    }

    public float sizeXPer
    {
        get
        {
            return vSizePer.x;
        }
        set
        {
            // Clamped to 0 to 1; for example, 1.3 becomes 1 and -0.2 becomes 0.
            vSizePer.x = value;
            if (vSizePer.x > 1)
            {
                vSizePer.x = 1;
            }
            if (vSizePer.x < 0)
            {
                vSizePer.x = 0;
            }
        }
    }

    public float sizeYPer
    {
        get
        {
            return vSizePer.y;
        }
        set
        {
            vSizePer.y = value;
            if (vSizePer.y > 1)
            {
                vSizePer.y = 1;
            }
            if (vSizePer.y < 0)
            {
                vSizePer.y = 0;
            }
        }
    }

    public Vector2 center
    {
        get
        {
            return vCenter;
        }
        set
        {
            vCenter = value;
            if (vCenter.x > 1)
            {
                vCenter.x = 1;
            }
            if (vCenter.x < 0)
            {
                vCenter.x = 0;
            }
            if (vCenter.y > 1)
            {
                vCenter.y = 1;
            }
            if (vCenter.y < 0)
            {
                vCenter.y = 0;
            }
        }
    }

    public Vector2 textureSize
    {
        get
        {
            return sFunction.toVector2(vTextureRect.width, vTextureRect.height);
        }
    }

    public virtual void onInit()
    {

		// With vOriginSprite cleared, onRendererSprite returns early until onLoadSprite runs
		// again.
		vSpriteRenderer.sprite = null;
        vOriginSprite = null;
    }

    public virtual void onStart(IAnimationFuction _spinefuction)
    {
        vSpineFuction = _spinefuction;
    }

    public virtual void onFinish()
    {

    }

	public virtual void onLoadSprite (Sprite _sprite) 
	{		
		vOriginSprite = _sprite;
		vSpriteRenderer.sprite = vOriginSprite;
		vOriginTexture2D = vOriginSprite.texture;
		vTextureRect = vSpriteRenderer.sprite.textureRect;
        Bounds OriginBounds = vOriginSprite.bounds;
        // Bounds are in units and the rect is in pixels. For example, a 200 pixel width with
        // bounds center x 0.5 gives 0.5 - 0.5 / 2 = 0.25. The field is set directly, so no
        // clamping applies.
        vCenter.x = 0.5f - (OriginBounds.center.x) / (vTextureRect.width * 0.01f);
        vCenter.y = 0.5f - (OriginBounds.center.y) / (vTextureRect.height * 0.01f);
	}

	public virtual void onRendererSprite()
	{
		if (null == vSpriteRenderer || null==vOriginSprite)
		{
			return;
		}
        // Keeps the rect origin and scales width and height. For example, 200 by 100 with sizePer
        // (0.5, 1) becomes 100 by 100 from the same corner.
        Rect NewTextureRect = new Rect(vTextureRect.x, vTextureRect.y, vTextureRect.width * vSizePer.x, vTextureRect.height * vSizePer.y);
		// Creates a new Sprite on every call, using center as the normalized pivot and the default
		// 100 pixels per unit, which matches the 0.01 factor.
		vSpriteRenderer.sprite = Sprite.Create(vOriginTexture2D, NewTextureRect, center);
    }

	public virtual void setColliderSizeFromRenderer () 
	{
		Vector2 Size = sFunction.toVector2(vTextureRect.width * 0.01f * vSizePer.x, vTextureRect.height * 0.01f * vSizePer.y);

		// Offset of the collider from the pivot, with y negated. For example, a size of (2, 1) and
		// center (0.5, 0.25) give an offset of (0, 0.25).
		Vector2 Distance = sFunction.toVector2(Size.x * (center.x - 0.5f), Size.y * (center.y - 0.5f) * -1);
		vUnitCollider.setCollider(Distance, Size);
	}

	public virtual void setColliderSizeFromRenderer (Vector2 _sizePer) 
	{
        // _sizePer scales on top of vSizePer; no lossy scale is applied here.
        Vector2 Size = sFunction.toVector2(vTextureRect.width * 0.01f * vSizePer.x * _sizePer.x, vTextureRect.height * 0.01f * vSizePer.y * _sizePer.y);

		Vector2 Distance = sFunction.toVector2(Size.x * (center.x - 0.5f), Size.y * (center.y - 0.5f) * -1);
		vUnitCollider.setCollider(Distance, Size);
	}

    /// <summary>
    /// Empty hooks so that derived sprites can react to the same callbacks BasicSpine receives.
    /// </summary>
    public virtual void Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {

    }

    public virtual void AniamtionStart(Spine.AnimationState state, int trackIndex)
    {
    }

    public virtual void AniamtionEnd(Spine.AnimationState state, int trackIndex)
    {
    }

    public virtual void CompleteDelegate(Spine.AnimationState state, int trackIndex, int loopCount)
    {
    }
}
