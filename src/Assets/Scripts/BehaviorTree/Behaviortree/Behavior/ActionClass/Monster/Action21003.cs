/*
 * Moves a monster diagonally downward. Each update combines a horizontal step at moveSideSpeed
 * with a downward step at moveDownSpeed. The horizontal direction reverses every 3 seconds through
 * a self-rescheduling timer. It also reverses immediately whenever the monster is outside the
 * screen width, which restarts the 3-second period.
 */
using System;
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action21003 : MonsterAction
    {
        private System.Action<float> vfUpdate = null;
        private utillity.Timer vSideTimer = new utillity.Timer();
        private Vector3 vSideDir = Vector3.right;

        public Action21003() : base()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // startMove flips this value once, so choosing right here makes the first movement go
            // left.
            if (UnityEngine.Random.Range(-1f, 1f) > 0f)
            {
                vSideDir = Vector3.right;
            }
            else
            {
                vSideDir = Vector3.left;
            }

            startMove();
        }

        public override void onFinish()
        {
            base.onFinish();

            vSideTimer.resetTimer();
            vSideDir = Vector3.left;
            vfUpdate = null;
        }

        private void startMove()
        {
            // Resetting first discards the pending period before a new 3 s one starts, which
            // matters when onMove calls this early.
            vSideTimer.resetTimer();
            vSideDir *= -1f;

            vSideTimer.onStartTimer(3f, startMove);
        }

        private void onMove(float _deltaTime)
        {
            Vector3 dir = vSideDir * _deltaTime * vMonster.moveSideSpeed;
            // For example, side speed 2, down speed 1, a 0.1 s frame and direction right give a
            // step of (0.2, -0.1, 0).
            dir += (Vector3.down * _deltaTime * vMonster.moveDownSpeed);
            vMonster.transform.position += dir;
            // Any update that finds the monster outside the screen width reverses the horizontal
            // direction again.
            if (vMonster.isScreenWidthOut())
            {
                startMove();
            }
        }

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);

            // The timer is ticked before moving, so a reversal takes effect in this same update's
            // movement.
            vSideTimer.updateTimer(deltaTime);

            onMove(deltaTime);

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
