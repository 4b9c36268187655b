/*
 * A firing action that caches the source entity's E_Firing as vChain on start and clears it on
 * finish. Each frame it reasserts the top sort type on its own projectile and resizes that
 * projectile's collider from its renderer.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using define;
using rennotia;

namespace behavior
{
    public class Action31002 : FiringAction
    {
        private E_Firing vChain = null;

        public Action31002()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // vChain is the firing component of the source, not of this action's own entity, which
            // is vFiring.
            vChain = _from.GetComponent<E_Firing>();
        }

        public override void onFinish()
        {
            base.onFinish();

            vChain = null;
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
            // There is no null guard, so this relies on vFiring being set, that is, on update
            // being called only between onStart and onFinish.
            vFiring.sortType = Entity.SortType.top;
            // Resizing every frame keeps the collider in step with the renderer's current size.
            vFiring.spriteAnimator.setColliderSizeFromRenderer();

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
