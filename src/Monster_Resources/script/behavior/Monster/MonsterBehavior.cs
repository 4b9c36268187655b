/*
 * A behavior that applies animation changes to a monster entity. A named change is checked against
 * every current action's locked categories and animations and is refused with false on any match.
 * Otherwise it goes to the E_Monster taken from meEntity at start and is recorded as the current
 * action. The category-only overload picks a random animation and refuses an empty category or an
 * empty pick.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using rennotia;
using define;

namespace behavior
{
    public class MonsterBehavior : BehaviorRoot
    {
        private E_Monster vMonster = null;

        public MonsterBehavior()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // The cast leaves vMonster null when the entity is not an E_Monster. Changes then
            // return true but apply nothing.
            vMonster = meEntity as E_Monster;
        }

        public override void onFinish()
        {
            base.onFinish();

            vMonster = null;
        }

        public override bool onChangeAniamtion(string _category, string _animation)
        {
            if (null != vCurrentActions)
            {
                for (int i = 0; i < vCurrentActions.count; ++i)
                {
                    // Entries that are not ActionRoot are skipped rather than blocking the change.
                    ActionRoot vAction = vCurrentActions.get(i) as ActionRoot;
                    if (null != vAction)
                    {
                        if (true == vAction.isExistLockCategory(_category))
                        {
                            return false;
                        }

                        if (true == vAction.isExistLockAniamtion(_animation))
                        {
                            return false;
                        }
                    }
                }
            }
                
    

            if (null != vMonster)
            {
                vMonster.onChangeAniamtion(_animation);

                // The current action is recorded only when a monster is present to animate.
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

            // The result of the two-argument call is ignored, so a change refused by a lock still
            // returns true here.
            onChangeAniamtion(_category, _ani);

            return true;
        }
    }
}
