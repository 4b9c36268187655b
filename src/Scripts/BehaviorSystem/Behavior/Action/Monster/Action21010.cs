/*
 * Steers a descending monster sideways toward the first unit from LayerMgr and, when it is close,
 * switches the monster to its "boomready" animation.
 */
using UnityEngine;
using define;
using rennotia;
using utillity;

namespace behavior
{
	/// <summary>
	/// 유닛을 쫒는다.....
	/// </summary>
	public class Action21010 : MonsterAction
	{
		private E_Unit vUnit;
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);
			if (null == vUnit) 
			{
				Vector<Entity> vE = SingletonObject<LayerMgr>.instance.getEntityList( EntityType.unit );
				vUnit = vE.get( 0 ) as E_Unit;
			}
		}
		public override void onFinish ()
		{
			base.onFinish ();			
			this.vUnit = null;
		}
		
		public override bool onActionUpdate (UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			bool vB = base.onActionUpdate (_me, _target, deltaTime);
			
			Vector3 v = Vector3.down;
			if(null != vUnit && !vUnit.isDeath ) // 안죽었으면,,,
			{
				Vector3 vU = ( this.vUnit.transform.position - this.vMonster.transform.position ).normalized;
				
				// The raw offset is kept for the distance test, since the normalized one has lost
				// its length.
				Vector3 vUu = this.vUnit.transform.position - this.vMonster.transform.position;

				v.x = vU.x;
				// The test is a square box with a half-size of 2 world units, not a radius: an
				// offset of (1.9, 1.9) passes. It runs on every frame the unit is inside the box,
				// so the animation change is requested repeatedly.
				if( Mathf.Abs( vUu.y ) < 2 && Mathf.Abs( vUu.x ) < 2 )
				{
					this.vMonster.onChangeAniamtion( this.vMonster.currentSkin, "boomready" );
				}
			}
			
			// With no living unit, x stays 0 and the monster falls straight down at moveDownSpeed.
			v.x *= vMonster.moveSideSpeed * deltaTime;
			
			v.y *= vMonster.moveDownSpeed * deltaTime;
			
			this.vMonster.transform.position += v;
			
			return vB;
		}
		
		/// <summary>
		/// Ons the action late update.
		/// </summary>
		/// <returns><c>true</c>, if action late update was oned, <c>false</c> otherwise.</returns>
		/// <param name="_me">Me.</param>
		/// <param name="_target">Target.</param>
		/// <param name="deltaTime">Delta time.</param>
		public override bool onActionLateUpdate (UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			bool vB = base.onActionLateUpdate (_me, _target, deltaTime);
			return vB;
		}
	}
}
