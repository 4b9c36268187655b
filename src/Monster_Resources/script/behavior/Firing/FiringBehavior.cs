/*
 * A behavior that drives a projectile's animations. A named animation change is refused with false
 * if any current action locks the requested category or animation. Otherwise it is applied to the
 * E_Firing entity and recorded as the current action. The category-only overload picks a random
 * animation from the category and returns false for an empty category or an empty pick.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using rennotia;
using define;

namespace behavior
{
    public class FiringBehavior : BehaviorRoot
    {
        private E_Firing vFiring = null;

        public FiringBehavior()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // The cast leaves vFiring null when the entity is not an E_Firing. Animation changes
            // then apply nothing.
            vFiring = vMeEntity as E_Firing;
        }

        public override void onFinish()
        {
            base.onFinish();

            vFiring = null;
        }

        public override bool onChangeAniamtion(string _category, string _animation)
        {
            // 몬스터가 가지고 있는 현잿값 검출~
            if (null != vCurrentActions)
            {
                // Every current action is checked, and the first lock on either the category or
                // the animation stops the change.
                for (int i = 0; i < vCurrentActions.count; ++i)
                {
                    ActionRoot vMonster = vCurrentActions.get(i) as ActionRoot;
                    if (null != vMonster)
                    {
                        if (true == vMonster.isExistLockCategory(_category))
                        {
                            return false;
                        }

                        if (true == vMonster.isExistLockAniamtion(_animation))
                        {
                            return false;
                        }
                    }
                }
            }
                

            // With no firing entity, the change passes the lock check and returns true, but
            // nothing is applied or recorded.
            if (null != vFiring)
            {
                vFiring.onChangeAniamtion(_animation);

                // The current action is recorded only after the entity has been told to change
                // animation.
                setCurrentAction(_category, _animation);
            }
            return true;
        }

        public override bool onChangeAniamtion(string _category)
        {
            if (string.IsNullOrEmpty(_category))
            {
                return false;
            }

            string _ani = getRandomAniamtion(_category);
            if (string.IsNullOrEmpty(_ani))
            {
                return false;
            }

            // The result of the two-argument call is ignored, so true comes back even if a lock
            // refused the change.
            onChangeAniamtion(_category, _ani);

            return true;
        }

        //---------------------
        // 오토코드 시작 영역
        //---------------------
        public void onParser(GameObject _me, GameObject _from, GameObject _to)
        {
            // Only stores the three game objects. No start logic runs here.
            vMe = _me;
            vFrom = _from;
            vTo = _to;
        }
    }
}
