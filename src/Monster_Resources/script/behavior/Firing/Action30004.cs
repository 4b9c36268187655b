/*
 * Aims a monster-fired projectile once at start, then flies it straight along that heading. For
 * monster shots it caches the first unit entity if none is cached, and measures the angle from
 * straight down to that unit. It rotates the projectile only when that angle lies within 45
 * degrees on either side of down; otherwise it keeps the current rotation. For other shot types
 * the heading stays at its default, straight down. Each frame the projectile moves along the
 * stored heading at ySpeed times deltaTime.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using define;
using rennotia;

namespace behavior
{
    public class Action30004 : FiringAction
    {
        /// <summary>
        /// The heading used every frame. Its straight-down default applies whenever no aiming takes
        /// place.
        /// </summary>
        private Vector3 vTargetDir = Vector3.down;
        private E_Unit vUnit = null;
        private E_Monster vMonster = null;
        private System.Action<float> vfUpdate = null;

        public Action30004()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            switch(vFiring.fromType)
            {
                case E_Firing.FromType.monster:
                    
					// An existing vUnit is kept. The list is searched only when none is cached.
					if(null == vUnit)
					{
						Vector<Entity> eList = LayerMgr.instance.getEntityList(EntityType.unit);
						E_Unit entity = eList.get(0) as E_Unit;

						if (null != entity)
						{
							vUnit = entity;
						}
					}

                    findTargetFromMonster();

                    break;  
            };
        }

        public override void onFinish()
        {
            base.onFinish();

            // Resetting restores the straight-down default for the next run of a reused action.
            vTargetDir = Vector3.down;
            vfUpdate = null;
            vUnit = null;
            vMonster = null;
        }

        private void findTargetFromMonster()
        {
            if (null != vFiring)
            {
                Vector3 dir = Vector3.down;
                Vector3 meDir = vFiring.transform.position;
                // Without a unit, the target is the projectile's own position.
                Vector3 targetDir = (null != vUnit) ? vUnit.transform.position : meDir;

                // z is dropped from both points so the aim is computed in the 2D plane only.
                meDir.z = 0;
                targetDir.z = 0;

                if (null == vUnit)
                {
                    dir = Vector3.down * 1000;
                }
                else
                {
                    dir = (targetDir - meDir).normalized;
                }
                float angle = sFunction.vectorFromAngle(Vector3.down, dir);


                Quaternion qt = vFiring.transform.rotation;
                Quaternion qtResult = Quaternion.identity;

                // Accepts angles of 45 or less, or 315 or more. For example, 30 gives a z rotation
                // of -30, 330 gives +30, and 180 keeps the current rotation.
                if (45 >= angle || -45 <= angle -360)
                {
                    if (45 >= angle)
                    {
                        qtResult = Quaternion.Euler(0, 0, -angle);
                    }
                    else
                    {
                        qtResult = Quaternion.Euler(0, 0, Mathf.Abs(angle - 360));
                    }
                }
                else
                {
                    qtResult = vFiring.transform.rotation;
                }
                // The heading is derived from the chosen rotation, so it always matches the way
                // the sprite faces.
                vTargetDir = qtResult * Vector3.down;
                vFiring.transform.rotation = qtResult;
            }
        }

        /** 애니메이션 이벤트 */
        public override void onEvent(string _animation, string _event)
        {
        }

        /** 애니메이션 시작 되었을때. */
        public override void onAniamtionStart(string _animation)
        {
        }

        /** 애니메이션 끝날때. */
        public override void onAniamtionEnd(string _animation)
        {

        }

        /** 애니메이션 반복 끝 콜백 */
        public override void onCompleteDelegate(string _animation, int loopCount)
        {

        }

        /** 매 프레임마다 불려와요~.          
         * 때마다 불려오지 않을 경우 true.       
         * */
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool b = base.onActionUpdate(_me, _target, deltaTime);

            // The per-frame step is heading times ySpeed times deltaTime. With a heading of (0,
            // -1), ySpeed 4 and deltaTime 0.05, the projectile moves (0, -0.2).
            Vector3 pos = vTargetDir * vFiring.firings.ySpeed * deltaTime;
            vFiring.transform.position += pos;

            return b;
        }

        /** 매 프레임마다 불려오지만 Late로 실행. **/
        public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool b = base.onActionLateUpdate(_me, _target, deltaTime);

            return b;
        }
    }
}
