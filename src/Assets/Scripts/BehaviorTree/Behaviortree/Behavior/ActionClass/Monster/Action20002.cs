/*
 * Pushes a monster vertically by a knockback amount. onStart seeds an accelerator with the
 * monster's damageKnockback and its negation. Each update advances the accelerator by deltaTime
 * and adds its per-frame delta to the monster's y position. The late update calls setReverse(1f,
 * true) on every frame, and a completed animation returns the monster to "run". onFinish resets
 * the accelerator, so a reused instance starts again from onStart's values.
 */
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action20002 : MonsterAction
    {
        private utillity.AccellatorValue vAccelator = new utillity.AccellatorValue();

        public Action20002() : base()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);
            float damageKnockback = vMonster.damageKnockback;
            // The start and target arguments are the same knockback with opposite signs, e.g. 2
            // and -2.
            vAccelator.onStart(damageKnockback, -damageKnockback);
        }

        public override void onStop()
        {
            base.onStop();
        }

        public override void onFinish()
        {
            base.onFinish();
            vAccelator.onReset();
        }

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);

            // The accelerator must be advanced before deltaDistance is read, so the offset applied
            // below belongs to this frame.
            vAccelator.Update(deltaTime);

            float y = vAccelator.deltaDistance;

            // Starting from Vector3.up and overwriting y leaves x and z at zero, so only the
            // height changes. A negative delta moves the monster down.
            Vector3 position = Vector3.up;
            position.y = y;

            vMonster.transform.position += position;

            return isFinish;
        }

        //-----------------------------------------------------------------------------
        public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionLateUpdate(_me, _target, deltaTime);
            
            // Called on every late update, after the base pass has run.
            vMonster.setReverse(1f, true);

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
            if (null != vMonster)
                vMonster.onChangeAniamtion(vMonster.currentSkin, "run");
        }
    }
    //---------------------------------------------------------------------------------
}
