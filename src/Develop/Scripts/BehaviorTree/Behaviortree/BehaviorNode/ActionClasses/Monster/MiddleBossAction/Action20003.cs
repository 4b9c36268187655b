/*
 * Lets a monster sink one world unit per unit of deltaTime while its animation plays, deferring
 * both update passes to MonsterAction. When the animation completes and a monster is bound, it
 * pushes a doReturn behaviour command created with this action.
 */
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action20003 : MonsterAction
    {
        public Action20003() : base()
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

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);

            // With a deltaTime of 0.02, the monster moves 0.02 units down per update.
            vMonster.transform.position += Vector3.down * deltaTime;

            return isFinish;
        }

        //-----------------------------------------------------------------------------
        public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionLateUpdate(_me, _target, deltaTime);

            return isFinish;
        }

        //-----------------------------------------------------------------------------
        public override void onEvent(string _animation, string _event)
        {

        }

        public override void onAniamtionStart(string _animation)
        {

        }

        public override void onAniamtionEnd(string _animation)
        {

        }

        public override void onCompleteDelegate(string _animation, int loopCount)
        {
            // Without a bound monster, completion pushes no command.
            if (null != vMonster)
                pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
        }
    }
    //---------------------------------------------------------------------------------
}
