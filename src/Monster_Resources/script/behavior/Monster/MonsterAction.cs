/*
 * The base class for monster actions. On start it takes the behavior's entity as an E_Monster,
 * held in vMonster until onFinish clears it. Animation callbacks are empty hooks, and animation
 * requests forward to the owning behavior. doReturn calls the monster's doReturn and reports true,
 * doDeath calls its doDeath but reports false, and doDamage reports false.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using rennotia;
using define;

namespace behavior
{
    public class MonsterAction : ActionRoot, IAnimationFuction, ICommandAction
    {

        protected E_Monster vMonster = null;

        public MonsterAction()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // The as cast yields null when the behavior's entity is not an E_Monster. The command
            // callbacks below then do nothing to the entity.
            vMonster = vBehavior.meEntity as E_Monster;
        }

        public override void onFinish()
        {
            base.onFinish();

            vMonster = null;
        }

        //====================================================
        //
        // 커맨드 영역 시작.
        //
        //====================================================

        //---------------------
        // 오토코드 시작 영역
        //---------------------

        public virtual void onEvent(string _animation, string _event)
        {

        }

        public virtual void onAniamtionStart(string _animation)
        {

        }

        public virtual void onAniamtionEnd(string _animation)
        {


        }

        public virtual void onCompleteDelegate(string _animation, int loopCount)
        {

        }


        public virtual void doRandomAniamtion(string _category)
        {
            if (null != vBehavior)
            {
                // The behavior picks a random animation from this category and may refuse if a
                // current action locks it.
                vBehavior.onChangeAniamtion(_category);
            }
        }


        public virtual void doAniamtion(string _category, string _animation)
        {
            if (null != vBehavior)
            {
                // The change is refused when a current action locks this category or animation.
                vBehavior.onChangeAniamtion(_category, _animation);
            }
        }

        public virtual void doLoadResource(string _resources)
        {
        }

        #region 콜백 함수들
        // 콜백 함수들은 자식들이 재정의 해서 사용한다... 이중에서 필요한거만 재정의 해서 쓰면 됨. !!


        /** 데미지 입었을때 불림. */
        public virtual bool doDamage(bool _value)
        {
            return false;
        }

        /** 본인 위치로 다시 이동. */
        public virtual bool doReturn()
        {
            if (null != vMonster)
            {
                vMonster.doReturn();
            }
            // Reports true even when no monster was present to return.
            return true;
        }

        /** 죽었을때. */
        public virtual bool doDeath()
        {
            if (null != vMonster)
            {
                vMonster.doDeath();
            }
            // Reports false even after calling the monster's doDeath.
            return false;
        }
        #endregion
    }
}
