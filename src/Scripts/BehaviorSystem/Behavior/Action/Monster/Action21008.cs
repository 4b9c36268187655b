/*
 * Makes a monster bob up and down between 40% and 80% of the screen height while it drifts
 * sideways with a Signal-shaped speed in a randomly chosen direction. onInit sets the two height
 * limits, starts the looping Signal and installs updateDownCheck. Each onActionUpdate first runs
 * vfUpdateDir to set vDir.y and swap between the down and up checks, then moves the monster.
 * Leaving the screen width restarts the Signal and rerolls the sideways sign.
 */
using UnityEngine;
using System;
using define;
using rennotia;
using utillity;

namespace behavior
{
	/// <summary>
	/// 유닛을 쫒는다.....
	/// </summary>
	public class Action21008 : MonsterAction
	{
		private E_Unit vUnit;
		private float vUpCheck;
		private float vDownCheck;
		private float vRandValueX;
		private System.Action vfUpdateDir;
		private Vector3 vDir = Vector3.zero;
		private Signal vSignal = new Signal();

		public override void onInit (Behavior _behavior, Entity _me, Entity _from, Entity _to)
		{
			base.onInit (_behavior, _me, _from, _to);

			if (null == vUnit) 
			{
				Vector<Entity> vE = SingletonObject<LayerMgr>.instance.getEntityList( EntityType.unit );
				vUnit = vE.get( 0 ) as E_Unit;
			}

			// With a screen height of 10 units, vUpCheck is 8 and vDownCheck is 4. The checks
			// compare these against localPosition.y, while movement is applied to the world
			// position.
			this.vUpCheck = @global.sValue.gResolutionHeight * 0.8f * @global.sFunction.getResolusionPerUnits();
			this.vDownCheck = @global.sValue.gResolutionHeight * 0.4f * @global.sFunction.getResolusionPerUnits();

			onSignal();
			randValueX();

			this.vfUpdateDir = updateDownCheck;
		}

		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);
		}

		public override void onFinish ()
		{
			base.onFinish ();		
			this.vSignal.resetSignal();
			this.vDir = Vector3.down;
			this.vfUpdateDir = null;
			this.vUnit = null;

			this.vUpCheck = 0f;
			this.vDownCheck = 0f;
		}

		private void onSignal()
		{
			// onSignal passes itself as the callback, so the 0..360 run starts over each time it
			// is invoked.
			vSignal.onStartSignal( 0f, 360f, onSignal );
		}

		private void updateDownCheck()
		{
			this.vDir.y = -1f;
			// Dropping below vDownCheck switches to the upward phase and picks a new sideways
			// sign, so each turn at the bottom or top may change horizontal direction.
			if( this.vMonster.transform.localPosition.y < this.vDownCheck )
			{
				vfUpdateDir = updateUpCheck;

				randValueX();
			}
		}

		private void updateUpCheck()
		{
			this.vDir.y = 1f;
			if( this.vMonster.transform.localPosition.y > this.vUpCheck )
			{
				vfUpdateDir = updateDownCheck;
				
				randValueX();
			}
		}

		private void randValueX()
		{
			// Values under 500 give -1 and the rest give +1, roughly an even split.
			float vV = UnityEngine.Random.Range(0f,1000f);
			if( vV < 500f )
			{
				this.vRandValueX = -1f;
			}
			else
			{
				this.vRandValueX = 1f;
			}
		}

		public override bool onActionUpdate (UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			bool vB = base.onActionUpdate (_me, _target, deltaTime);

			if (null != vfUpdateDir) 
			{
				// Runs before the move so vDir.y holds this frame's phase; vDir starts as zero and
				// only gets its y here.
				vfUpdateDir();
			}

			float vBoby = this.vSignal.updateSignal( deltaTime * 15f );
			
			Vector3 v = this.vDir;
			Vector3 vPos = this.vMonster.transform.position;

			// x is rebuilt each frame from the Signal sample, so sideways speed follows the
			// Signal's shape, with its sign also set by vRandValueX.
			v.x = this.vMonster.moveSideSpeed * deltaTime * vBoby * this.vRandValueX;
			
			v.y *= this.vMonster.moveDownSpeed * deltaTime;
			
			this.vMonster.transform.position = vPos += v;
			
			if( this.vMonster.isScreenWidthOut() )
			{
				if( 0 < vPos.x )
				{
					// Leaving on the right side restarts the Signal from 180 to 540, half a cycle
					// offset from the left-side restart at 0..360. onSignal as the callback
					// returns it to the regular 0..360 loop.
					vSignal.onStartSignal( 360f/2f, 540f, onSignal );
					randValueX();
				}
				else
				{
					onSignal();
					randValueX();
				}
			}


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
