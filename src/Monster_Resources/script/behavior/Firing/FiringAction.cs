/*
 * The base class for projectile actions. On start it takes the behavior's own entity as an
 * E_Firing and exposes it to subclasses as vFiring; onFinish clears it. The animation callbacks
 * are empty hooks. The animation requests forward to the owning behavior's onChangeAniamtion
 * overloads. doDamage, doReturn and doDeath report false unless a subclass overrides them.
 */
using UnityEngine;
using static ShakeIt;
using utillity;
using rennotia;
using define;

namespace behavior
{
    public class FiringAction : ActionRoot, IAnimationFuction, ICommandAction{

        /// <summary>
        /// Set only between onStart and onFinish. Subclasses check it for null in callbacks that
        /// may arrive outside that window.
        /// </summary>
        protected E_Firing vFiring = null;

        public FiringAction()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // The as cast yields null when the behavior's entity is not an E_Firing.
            vFiring = vBehavior.meEntity as E_Firing;
        }
        
        public override void onFinish()
        {
            base.onFinish();

            vFiring = null;
        }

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


        /// <summary>
        /// Passes only the category, so the behavior picks a random animation from it.
        /// </summary>
        public virtual void doRandomAniamtion(string _category)
        {
            if(null != vBehavior)
            {
                vBehavior.onChangeAniamtion(_category);
            }
        }


        /// <summary>
        /// Passes both names. The behavior may still refuse the change if a current action locks
        /// either one.
        /// </summary>
        public virtual void doAniamtion(string _category, string _animation)
        {
            if(null != vBehavior)
            {
                vBehavior.onChangeAniamtion(_category, _animation);
            }
        }

        public virtual void doLoadResource(string _resources)
        {
        }

        public virtual bool doDamage(bool _value)
        {
            return false;
        }

        /// <summary>
        /// Returns false by default. The subclasses that handle returning override this and report
        /// true.
        /// </summary>
        public virtual bool doReturn()
        {
            return false;
        }

        public virtual bool doDeath()
        {
            return false;
        }
    }
}
