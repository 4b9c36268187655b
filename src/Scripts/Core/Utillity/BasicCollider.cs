/*
 * Keeps a 2D rectangle for a game object as a local-space Bounds and derives other forms from it
 * when asked. It can produce a utillity.Collider2D loaded with the transform, the four world
 * corners, or a real BoxCollider2D component. setCollider and setMinMax change only the stored
 * Bounds. addBoxCollider copies the Bounds onto the component at the moment it is called, so later
 * changes need another call.
 */
using UnityEngine;
using rennotia;
using global;
using constant;
using define;
using basis;

public class BasicCollider : MonoBehaviour
{
	//===========================================================
	//declare
	protected Bounds						vCollider2D						= new Bounds();
	protected utillity.Collider2D			vCollider2d						= new utillity.Collider2D();
	Vector3[] 								vWorldConner					= new Vector3[4];
	
	//===========================================================
	//property
	public virtual Bounds					boxCollider
	{
		get
		{
			return vCollider2D;
		}
	}
	
	public virtual utillity.Collider2D		collider2d
	{
		get
		{
			// Reloaded on every read so it follows the current transform. The same instance is
			// returned each time and is overwritten by the next read.
			vCollider2d.load(transform, vCollider2D);
			return vCollider2d;
		}
	}

	public virtual Vector3[]			worldConner
	{
		get
		{
			// Fills one shared four-element array, so a caller that keeps it sees it change on the
			// next read.
			sFunction.getBoundConner(transform, boxCollider, ref vWorldConner);
			return vWorldConner;
		}
	}

	//===========================================================    
	//function
	public void									setCollider(Vector2 _center, Vector2 _size)
	{
		// The Vector2 values widen to Vector3 with z = 0, so the Bounds has zero depth.
		vCollider2D.center					= _center;
		vCollider2D.size					= _size;
	}
	
	public void									setMinMax(Vector2 _min, Vector2 _max)
	{
		vCollider2D.SetMinMax(_min, _max);
	}

	public void									addBoxCollider()
	{
		// Reuses an existing BoxCollider2D if there is one, so repeated calls never add a second
		// component.
		BoxCollider2D iBoxCollider2D		= gameObject.GetComponent<BoxCollider2D>();
		if(null == iBoxCollider2D)
		{
			iBoxCollider2D					= gameObject.AddComponent<BoxCollider2D>();
		}
		
		iBoxCollider2D.offset				= vCollider2D.center;
		iBoxCollider2D.size					= vCollider2D.size;
	}
}
