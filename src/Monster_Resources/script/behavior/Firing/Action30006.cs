/*
 * Homes a monster-fired projectile toward the first unit entity found at start. For monster shots,
 * onStart caches that unit and installs monsterUpdate as the per-frame handler; other shot types
 * get no handler. Each frame, monsterUpdate takes the angle from straight down to the unit and
 * accepts it only within 30 degrees of down, keeping the current rotation otherwise. It blends the
 * rotation toward that angle by the gun's xSpeed, then moves along the blended downward heading at
 * ySpeed times deltaTime.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using define;
using rennotia;

namespace behavior
{
    public class Action30006 : FiringAction
    {
        private E_Unit vUnit = null;
        private E_Monster vMonster = null;
        private System.Action<float> vfUpdate = null;

        public Action30006()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            switch (vFiring.fromType)
            {
                case E_Firing.FromType.monster:

                    Vector<Entity> eList = LayerMgr.instance.getEntityList(EntityType.unit);
                    E_Unit entity = eList.get(0) as E_Unit;

                    if (null != entity)
                    {
                        vUnit = entity;
                    }

                    // Without this handler, onActionUpdate moves nothing.
                    vfUpdate = this.monsterUpdate;

                    break;
            };
        }

        public override void onFinish()
        {
            base.onFinish();
            vfUpdate = null;
            vUnit = null;
            vMonster = null;
        }


        private void monsterUpdate(float _deltaTime)
        {
            if (null != vFiring)
            {
                // 몬스터의 위치를 지정하는 방향이다.
                Vector3 dir = Vector3.down;
                Vector3 meDir = vFiring.transform.position;
                // The unit's position is read every frame, so the aim follows the unit as it
                // moves.
                Vector3 targetDir = (null != vUnit) ? vUnit.transform.position : meDir;

                // 몬스터의 위치를 지정한다.
                meDir.z = 0;
                targetDir.z = 0;
                if (null == vUnit)
                {
                    // 목표점이 없을 경우 그냥 아래로 이동
                    dir = Vector3.down * 1000;
                }
                else
                {
                    // 목표점으로 이동
                    dir = (targetDir - meDir).normalized;
                }

				// The angle is measured from straight down, matching a projectile that travels
				// downward by default.
				float angle = sFunction.vectorFromAngle(Vector3.down, dir);
                Quaternion qt = vFiring.transform.rotation;
                Quaternion qtResult = Quaternion.identity;

				// Accepts angles of 30 or less, or 330 or more. For example, 20 gives a z rotation
				// of -20, 340 gives +20, and 90 keeps the current rotation.
				if (30 >= angle || -30 <= angle - 360)
                {
					if (30 >= angle)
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

				// xSpeed is reused as the blend factor. Quaternion.Lerp clamps it to 0..1, so 1
				// snaps to the target rotation and 0 never turns.
				Quaternion q = Quaternion.Lerp(qt, qtResult, vFiring.gun.vFirings.xSpeed);
                dir = q * Vector3.down;
                // The distance per frame is deltaTime times ySpeed along the blended heading. With
                // deltaTime 0.02 and ySpeed 6, that is 0.12.
                dir *= (_deltaTime * vFiring.gun.vFirings.ySpeed);
                vFiring.transform.position += dir;
                vFiring.transform.rotation = q;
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
         * */
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool b = base.onActionUpdate(_me, _target, deltaTime);

            if (null != vfUpdate)
            {
                // The per-frame homing runs only when onStart installed a handler.
                vfUpdate(deltaTime);
            }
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
