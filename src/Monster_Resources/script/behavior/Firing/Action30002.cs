/*
 * Moves a projectile each frame along its stored direction and turns it to face that way. The
 * angle is measured from straight down for monster shots and from straight up for all other shots.
 * The direction's x and y are scaled separately by the gun's xSpeed and ySpeed times deltaTime.
 * The z rotation is set to 360 minus that angle. Nothing moves once onFinish has cleared vFiring.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using define;
using rennotia;

namespace behavior
{
    public class Action30002 : FiringAction
    {
        public Action30002()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

        }

        public override void onFinish()
        {
            base.onFinish();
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

            if(null != vFiring)
            {
                // The direction is read fresh each frame, so a change made to it elsewhere takes
                // effect on the next update.
                Vector3 pos = vFiring.getDir();
               
                // This starting value is always replaced by one of the two branches below.
                float angle = 360;

                if(E_Firing.FromType.monster == vFiring.fromType)
                {
						angle = sFunction.vectorFromAngle(Vector3.down, pos);
                      
                }
                else
                {
						angle = sFunction.vectorFromAngle(Vector3.up, pos);
                }

				// Worked example: direction (0, -1), ySpeed 5, deltaTime 0.02 gives a step of (0,
				// -0.1) this frame.
				pos.x = (pos.x * vFiring.gun.vFirings.xSpeed * deltaTime);
				pos.y = (pos.y * vFiring.gun.vFirings.ySpeed * deltaTime);
                // Zeroing z keeps the step in the 2D plane.
                pos.z = 0;

                vFiring.transform.position += pos;
                // The rotation is rebuilt from the angle every frame rather than accumulated.
                vFiring.transform.rotation = Quaternion.Euler(0, 0, 360 - angle);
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
