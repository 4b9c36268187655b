/*
 * An effect action. On start it caches the source entity's E_Unit component and runs its start
 * effect immediately. onFinish clears the cached unit. Both per-frame hooks return the base class
 * results unchanged.
 */
using UnityEngine;
using utillity;
using define;
using rennotia;
namespace behavior
{
    public class Action51007 : EffectAction
    {
       private E_Unit vUnit = null;


        public Action51007()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            // The base start runs first, so base-class state is in place before the effect step.
            base.onStart(_me, _from, _to);

            // Action에서 사용할 유닛 컴포넌트 
            vUnit = _from.GetComponent<E_Unit>();

            // 일단은 여기서 실행..
            StartEffect();
        }

        public override void onFinish()
        {
            base.onFinish();

            vUnit = null;
        }

        private void StartEffect()
        {
            InvincibilityEffect();
        }

        private void InvincibilityEffect()
        {
            E_Unit vMe = vFrom.GetComponent<E_Unit>();
        }

        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool b = base.onActionUpdate(_me, _target, deltaTime);
            return b;
        }

        public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool b = base.onActionLateUpdate(_me, _target, deltaTime);

            return b;
        }
    }
} // namespace behavior
