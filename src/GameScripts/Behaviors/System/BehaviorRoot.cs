/*
 * Relays animation callbacks to the actions currently running on this behavior. Each
 * IAnimationFuction call (event, start, end and completion) is forwarded, unchanged, to every
 * entry in vCurrentActions that also implements IAnimationFuction. Entries that don't implement it
 * are skipped, and a null vCurrentActions turns every call into a no-op.
 */
using UnityEngine;
using rennotia;
using global;
using global::data.json;
using net.syvavo.sdk.parser;
using net.syvavo.sdk.info;

namespace behavior
{
    public class BehaviorRoot : Behavior, IAnimationFuction
    {
        #region operator function
        
		public BehaviorRoot () 
		{ 
			
		}

		#endregion

		#region member function 

		public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);
        }
		
        /// <summary>
        /// Does nothing at this level; derived behaviors override it to take an indexed value
        /// string.
        /// </summary>
        public virtual void onParser(int _idx, string _values)
        {

        }
        
        #endregion

        #region IAnimationFuction member function

        public void onEvent(string _animation, string _event)
        {
            // A null action list means there is nothing to notify, so the call simply returns.
            if (vCurrentActions != null)
            {
                for (int i = 0; i < vCurrentActions.count; ++i)
                {
                    // The as-cast yields null for actions that don't implement IAnimationFuction,
                    // so those are skipped instead of throwing.
                    IAnimationFuction func = vCurrentActions.get(i) as IAnimationFuction;
                    if (null != func)
                    {
                        func.onEvent(_animation, _event);
                    }
                }
            }
        }

        public void onAniamtionStart(string _animation)
        {
            if (vCurrentActions != null)
            {
                for (int i = 0; i < vCurrentActions.count; ++i)
                {
                    IAnimationFuction func = vCurrentActions.get(i) as IAnimationFuction;
                    if (null != func)
                    {
                        func.onAniamtionStart(_animation);
                    }
                }
            }
        }

        public void onAniamtionEnd(string _animation)
        {
            if (vCurrentActions != null)
            {
                for (int i = 0; i < vCurrentActions.count; ++i)
                {
                    IAnimationFuction func = vCurrentActions.get(i) as IAnimationFuction;
                    if (null != func)
                    {
                        func.onAniamtionEnd(_animation);
                    }
                }
            }
        }

        public void onCompleteDelegate(string _animation, int loopCount)
        {
            if (vCurrentActions != null)
            {
                for (int i = 0; i < vCurrentActions.count; ++i)
                {
                    IAnimationFuction func = vCurrentActions.get(i) as IAnimationFuction;
                    if (null != func)
                    {
                        func.onCompleteDelegate(_animation, loopCount);
                    }
                }
            }
        }
        #endregion
    }
}
