using UnityEngine;
using define;
using utillity;

namespace behavior
{
	/// <summary>
	/// 아이템을 획득한 위치에 보상을 공중으로 띄운 다음 사라진다.
	/// </summary>
	public class Action40004 : ObjectAction
	{
		private float vDistance = 0f;
		private float vDistanceTotal = 0f;
		private Vector3 vDir = Vector3.zero;
		private AccellatorValue vAccellatorValue = new AccellatorValue();
		private Vector3[] vScreenConner = new Vector3[4];
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);

			// The camera corners are copied once at start. Later clamping uses this snapshot, not
			// the live camera.
			Vector3[] v = NGUITools.getWorldCorners( SingletonObject<LayerMgr>.instance.p_WorldCamera );
			for (int i = 0; i < this.vScreenConner.Length; i++) 
			{
				this.vScreenConner[i] = v[i];
			}


			// A travel budget of 3 units. vDistanceTotal keeps the starting value.
			vDistanceTotal = vDistance = 3f;
			// A random direction within 60 degrees either side of up, rotated about the z axis.
			vDir = Quaternion.AngleAxis(UnityEngine.Random.Range(-60f,60f), Vector3.forward) * Vector3.up;
			
			vAccellatorValue.onReset();
			
			// Starting speed 10, with getAccellator(10, 3) applied negated.
			float vA = AccellatorValue.getAccellator( 10f, vDistance );
			vAccellatorValue.onStart( 10f, -vA );
			
			// Scale is forced to full at start.
			this.vObject.transform.localScale = Vector3.one;
		}

		public override void onFinish ()
		{
			base.onFinish ();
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
		}

		public override bool onActionUpdate (UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			bool vB = base.onActionUpdate (_me, _target, deltaTime);
			
			vAccellatorValue.Update(deltaTime);
			
			float vA = vAccellatorValue.deltaDistance;

			// Spends the absolute step, so movement stops after 3 units whatever the step's sign.
			this.vDistance -= Mathf.Abs( vA );

			if (vDistance > 0f) 
			{
				// Moves by the signed step. The pullBox2D offset from screen and collider corners
				// is added after.
				this.vObject.transform.position += vDir * vA;
				
				// 박스 안에 있는지 여부를 체크한다.
				Vector3[] v = this.vScreenConner;
				Vector3[] vV = this.vObject.colliders.worldConner;
				Vector3 vP = utillity.sFunction.pullBox2D( v, vV );
				
				this.vObject.transform.position += vP;
				
				// Re-sorts after moving, so draw order follows the new y.
				vObject.yAxisSort();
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
