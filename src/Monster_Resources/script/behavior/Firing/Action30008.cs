/*
 * A firing action that draws its projectile on the top sort layer. Each time an animation loop
 * completes, it queues a doAnimation command with run as both arguments. Its doReturn reports true
 * without calling anything on the firing entity.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using define;
using rennotia;

namespace behavior
{
    public class Action30008 : FiringAction
    {
        public Action30008()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);
            vFiring.sortType = Entity.SortType.top;
        }

        public override bool doReturn()
        {
            // Returning true here skips the firing entity's own doReturn entirely.
            return true;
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
            // The guard means no command is queued after onFinish has cleared vFiring.
            if (null != vFiring)
            {
                pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doAnimation, "run", "run", this));
            }
        }
    }
}
