/*
 * Behavior for a unit entity that routes animation changes to the unit's skin, refusing a change
 * when any running action locks its category or animation name.
 */
using UnityEngine;

namespace behavior
{
	public class UnitBehavior : BehaviorRoot
	{
		private E_Unit vUnit = null;


		public UnitBehavior()
		{

		}

		public override void onStart(Entity _me, Entity _from, Entity _to)
		{
			base.onStart(_me, _from, _to);
			vUnit = meEntity as E_Unit;
		}

		public override void onFinish()
		{
			base.onFinish();
			vUnit = null;

		}

		public override bool	onChangeAniamtion(string _category, string _animation)
		{
			// The first action locking either the category or the animation ends the scan and
			// rejects the change; with no unit held nothing changes, yet true is returned.
			if(null != vCurrentActions)
			{
				for(int i = 0; i < vCurrentActions.count; ++i)
				{
					ActionRoot vActionRoot = vCurrentActions.get(i) as ActionRoot;
					if(null != vActionRoot)
					{
						if( vActionRoot.isExistLockCategory( _category ) )
						{
							return false;
						}

						if( vActionRoot.isExistLockAniamtion( _animation ) )
						{
							return false;
						}
					}
				}
			}

			if(null != vUnit)
			{
				vUnit.onChangeSkin(_category, _animation);
				setCurrentAction(_category, _animation);
			}

			return true;
		}

		public override bool 	onChangeAniamtion(string _category)
		{
			if( string.IsNullOrEmpty(_category) )
			{
				return false;
			}

			string sAnimation = getRandomAniamtion( _category );
			if( string.IsNullOrEmpty(sAnimation) )
			{
				return false;
			}

			// Returns true once an animation was picked, even if the lock check above refuses it.
			onChangeAniamtion( _category, sAnimation );
			return true;
		}
	}
}
