using UnityEngine;
using define;

namespace behavior
{
	/// <summary>
	/// 아이템을 획득한 위치에 보상을 공중으로 띄운 다음 사라진다.
	/// </summary>
	public class Action40003 : ObjectAction
	{
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);
			if (null != vObject) 
			{
				this.createItems();
			}
		}

		public override void onFinish ()
		{
			base.onFinish ();
		}

		/// <summary>
		/// Spawns one pooled object, and only for an item box. A null pool result ends with nothing
		/// spawned.
		/// </summary>
		private void createItems()
		{
			if (null == vObject) 
			{
				return;
			}

			if (false == vObject.isItemsBox) 
			{
				return ;
			}


			E_Object vE = E_GameResourceMgr.gGameResourceMgr.pop<E_Object>( "object", "object" );
			if( null == vE )
			{
				return;
			}
			
			// The spawned object's data comes from doGachaItem for this box's typeIdx.
			vE.onParser( E_StageMgr.gStageMgr.doGachaItem( this.vObject.objects.vObjects.typeIdx ) );
			
			vE.transform.position = vObject.transform.position;

			
			// The transform is unlocked before the object enters LayerMgr.
			vE.p_isLockTransform = false;
			
			SingletonObject<LayerMgr>.instance.push( vE );
		}
		
		/// <summary>
		/// Raises the event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		/// <param name="_event">Event.</param>
		public override void onEvent (string _animation, string _event)
		{
		}
		
		/// <summary>
		/// Raises the aniamtion start event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		public override void onAniamtionStart (string _animation)
		{
		}
		
		/// <summary>
		/// Raises the aniamtion end event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		public override void onAniamtionEnd (string _animation)
		{
		}

		/// <summary>
		/// Raises the complete delegate event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		/// <param name="loopCount">Loop count.</param>
		public override void onCompleteDelegate (string _animation, int loopCount)
		{
			// Any completed animation queues doReturn while an object is bound.
			if (null != vObject) 
			{
				this.pushCommand( sFunction.createBehaviorCommand( BehaviorCommandType.doReturn, this ) );
			}
		}
	}
}
