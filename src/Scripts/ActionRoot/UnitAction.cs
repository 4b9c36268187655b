/*
 * Base for unit actions: it caches the behavior's own entity as an E_Unit from onStart until
 * onFinish, offers empty animation callbacks, and forwards animation requests to the owning
 * behavior. Subclasses call base.onStart first because vUnit is set there.
 */
using UnityEngine;

namespace behavior
{
	public class UnitAction : ActionRoot, IAnimationFuction, ICommandAction
	{
		protected E_Unit vUnit = null;


		public UnitAction()
		{
			
		}

		public override void onStart(Entity _me, Entity _from, Entity _to)
		{
			base.onStart(_me, _from, _to);

			vUnit = vBehavior.meEntity as E_Unit;
		}

		public override void onFinish()
		{
			base.onFinish();
			vUnit = null;
		}

		public virtual void 		onEvent(string _animation, string _event)
		{

		}
		public virtual void 		onAniamtionStart(string _animation)
		{

		}
		public virtual void 		onAniamtionEnd(string _animation)
		{

		}
		public virtual void 		onCompleteDelegate(string _animation, int loopCount)
		{

		}

		/// <summary>
		/// Both animation helpers do nothing when no behavior is attached.
		/// </summary>
		public virtual void 		doRandomAniamtion(string _category)
		{
			if(null != vBehavior)
				vBehavior.onChangeAniamtion( _category );
		}
		public virtual void 		doAniamtion(string _category, string _animation)
		{
			if(null != vBehavior)
				vBehavior.onChangeAniamtion( _category, _animation );
		}

		public virtual void 		doLoadResource(string _resources)
		{
		}
		public virtual bool 		doDamage( bool _value)
		{
			return false;
		}
		/// <summary>
		/// Reports true even when no unit is held.
		/// </summary>
		public virtual bool 		doReturn()
		{
			if(null != vUnit)
				vUnit.doReturn();
			return true;
		}
		public virtual bool 		doDeath()
		{
			return false;
		}

	}
}
