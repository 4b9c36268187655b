/*
 * Knocks a monster vertically with a strength that depends on the first unit entity's
 * invincibility. onStart caches that unit and reads damageKnockback from the monster's extension
 * data. The value is multiplied by 100 while the unit is invincible. The accelerator is then
 * seeded with that value and its negation. Each update adds the accelerator's per-frame delta to
 * the monster's y only. On animation completion the monster returns to "run".
 */
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action20012 : MonsterAction
    {
        private E_Unit vUnit = null;
        private float kValue = 0f;
        private utillity.AccellatorValue vAccelator = new utillity.AccellatorValue();

        public Action20012() : base()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // The unit is cached once and not cleared in onFinish, so later runs of this instance
            // reuse it.
            if(null == vUnit)
            {
                rennotia.Vector<Entity> unitList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.unit);
                vUnit = unitList.get(0) as E_Unit;
            }

            // Checked once per start. For example, a knockback of 0.05 becomes 5 when the unit is
            // invincible and stays 0.05 otherwise.
            if(vUnit.isInvincibility)
            {
                kValue = vMonster.monsterExtend.vMonster.damageKnockback * 100f;
            }
            else
            {
                kValue = vMonster.monsterExtend.vMonster.damageKnockback;
            }

            // The accelerator is seeded with opposite signs of the same value. onFinish resets it,
            // so the next start begins fresh.
            vAccelator.onStart(kValue, -kValue);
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

            // The accelerator is advanced before deltaDistance is read, so the offset applied
            // below belongs to this frame.
            vAccelator.Update(deltaTime);

            float y = vAccelator.deltaDistance;

            // x and z stay zero, so the push is purely vertical, and a negative delta moves the
            // monster down.
            Vector3 position = Vector3.up;
            position.y = y;

            vMonster.transform.position += position;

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
            if (null != vMonster)
                vMonster.onChangeAniamtion(vMonster.currentSkin, "run");
        }
    }
    //---------------------------------------------------------------------------------
}
