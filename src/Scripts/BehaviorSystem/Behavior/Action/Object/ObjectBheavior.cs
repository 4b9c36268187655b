 using UnityEngine;
using define;

namespace behavior
{
	/// <summary>
	/// Object behavior.
	/// </summary>
	public class ObjectBehavior : BehaviorRoot
	{
		private E_Object vObject;

		/// <summary>
		/// Ons the start.
		/// </summary>
		/// <param name="_me">Me.</param>
		/// <param name="_from">From.</param>
		/// <param name="_to">To.</param>
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);
			// Null when the entity is not an E_Object. onChangeAniamtion then changes nothing.
			vObject = meEntity as E_Object;
		}
		
		/// <summary>
		/// Ons the end.
		/// </summary>
		public override void onFinish ()
		{
			base.onFinish ();			
			this.vObject = null;
		}
		
		/// <summary>
		/// Raises the change aniamtion event.
		/// </summary>
		/// <returns><c>true</c>, if change aniamtion was oned, <c>false</c> otherwise.</returns>
		/// <param name="_animation">Animation.</param>
		public override bool onChangeAniamtion (string _category, string _animation)
		{
			// 기존 액션과 잠금이 되어 있는지 확인하기
			if( null != vCurrentActions )
			{
				// Any current action locking the category or the animation refuses the change with
				// false.
				for (int i = 0; i < vCurrentActions.count; i++) 
				{
					ActionRoot v = vCurrentActions.get(i) as ActionRoot;
					
					if( null != v )
					{
						if(  v.isExistLockCategory( _category ) )
						{
							return false;
						}
						
						if(  v.isExistLockAniamtion( _animation ) )
						{
							return false;
						}
					}
				}
				
			}
			
			
			// With no E_Object bound, nothing changes, yet true is still returned.
			if (null != vObject) 
			{
				vObject.onChangeAniamtion( _animation );

				// 현재 행동을 변경 시킨다.
				setCurrentAction( _category, _animation );
			}
			
			return true;
		}

		/// <summary>
		/// Raises the change aniamtion event.
		/// </summary>
		/// <returns><c>true</c>, if change aniamtion was oned, <c>false</c> otherwise.</returns>
		/// <param name="_category">Category.</param>
		public override bool onChangeAniamtion (string _category)
		{
			// A null or empty category, or one with no random animation, returns false.
			if (string.IsNullOrEmpty (_category)) 
			{
				return false;
			}
			
			string vAni = getRandomAniamtion (_category);
			if (string.IsNullOrEmpty (vAni)) 
			{
				return false;
			}
			
			// The two-argument result is ignored, so a lock refusal still returns true here.
			onChangeAniamtion (_category, vAni);
			return true;
		}

	}
}
