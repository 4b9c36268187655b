using UnityEngine;
using define;

namespace behavior
{
	/// <summary>
	/// Object action.
	/// </summary>
	public class ObjectAction : ActionRoot, IAnimationFuction, ICommandAction
	{
		/// <summary>
		/// The object.
		/// </summary>
		protected E_Object vObject;

		/// <summary>
		/// Ons the start.
		/// </summary>
		/// <param name="_me">Me.</param>
		/// <param name="_from">From.</param>
		/// <param name="_to">To.</param>
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);
			// vObject is null when the entity is not an E_Object. doReturn and doDeath check for
			// that.
			vObject = vBehavior.meEntity as E_Object;
		}
		
		/// <summary>
		/// Ons the finish.
		/// </summary>
		public override void onFinish ()
		{
			base.onFinish ();			
			// Dropped on finish, so later callbacks see null.
			this.vObject = null;
		}

		#region ICommandAction Impl

		public virtual void onEvent (string _animation, string _event)
		{

		}
		
		/// <summary>
		/// Raises the aniamtion start event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		public virtual void onAniamtionStart (string _animation)
		{

		}
		
		/// <summary>
		/// Raises the aniamtion end event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		public virtual void onAniamtionEnd (string _animation)
		{
			
		}
		
		/// <summary>
		/// Raises the complete delegate event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		/// <param name="loopCount">Loop count.</param>
		public virtual void onCompleteDelegate (string _animation, int loopCount)
		{
			
		}
		
		/// <summary>
		/// Dos the random aniamtion.
		/// </summary>
		/// <param name="_category">Category.</param>
		public virtual void doRandomAniamtion (string _category)
		{
			// Does nothing without a bound behavior.
			if (null != vBehavior) 
			{
				vBehavior.onChangeAniamtion( _category );
			}
		}
		
		/// <summary>
		/// Dos the aniamtion.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		public virtual void doAniamtion (string _category, string _animation)
		{
			if (null != vBehavior) 
			{
				vBehavior.onChangeAniamtion( _category, _animation );
			}
		}

		/// <summary>
		/// Raises the load resource event.
		/// </summary>
		/// <param name="_resources">Resources.</param>
		public virtual void doLoadResource( string _resources )
		{

		}
		
		/// <summary>
		/// Dos the damage.
		/// </summary>
		/// <returns><c>true</c>, if damage was oned, <c>false</c> otherwise.</returns>
		/// <param name="_value">If set to <c>true</c> value.</param>
		public virtual bool doDamage( bool _value )
		{
			// Damage is not handled; this always returns false.
			return false;
		}
		
		/// <summary>
		/// Dos the return.
		/// </summary>
		/// <returns><c>true</c>, if return was oned, <c>false</c> otherwise.</returns>
		public virtual bool doReturn()
		{
			// Returns true even with no object bound, so the result does not show whether anything
			// was returned.
			if (null != vObject) 
			{
				vObject.doReturn();
			}
			return true;
		}
		
		/// <summary>
		/// Dos the death.
		/// </summary>
		/// <returns><c>true</c>, if death was oned, <c>false</c> otherwise.</returns>
		public virtual bool doDeath()
		{
			// Always returns true, whether or not an object was bound.
			if (null != vObject) 
			{
				vObject.doDeath();
			}
			
			return true;
		}
		#endregion
	}
}
