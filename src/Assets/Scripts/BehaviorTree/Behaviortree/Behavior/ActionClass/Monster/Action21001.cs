/*
 * Moves a monster straight down at its moveDownSpeed. The rest of each update and late-update pass
 * is left to MonsterAction, whose finish flag is returned.
 */
using UnityEngine;


namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action21001 : MonsterAction
    {
        public Action21001() : base()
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

            // Scaling by deltaTime makes the speed per second: moveDownSpeed 2 over a 0.1 s frame
            // moves 0.2 units.
            vMonster.transform.position += (Vector3.down * vMonster.moveDownSpeed * deltaTime);
            

            return isFinish;
        }
        
        //-----------------------------------------------------------------------------
        public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionLateUpdate(_me, _target, deltaTime);
            return isFinish;
        }
       
    }
    //---------------------------------------------------------------------------------
}
