/*
 * Pairs two reference values in an object from the class pool. Dispose clears both references
 * before the base disposal runs.
 */
using UnityEngine;
using utillity;

namespace utillity
{
    public class Double<T1,T2>:ClassObjectPool.ClassObject
        where T1:class
        where T2:class
    {
        #region 변수
        private T1 vValue1;
        private T2 vValue2;
        #endregion

        #region 프로퍼티
        //T1 value1
        public T1 value1
        {
            get
            {
                return vValue1;
            }
            set
            {
                vValue1 = value;
            }
        }
        //T2 value2
        public T2 value2
        {
            get
            {
                return vValue2;
            }
            set
            {
                vValue2 = value;
            }
        }
        #endregion

		public override void Dispose ()
		{
			// Both slots are nulled, so the disposed pair no longer holds its former values.
			vValue1 = null;
			vValue2 = null;
			base.Dispose ();
		}
    }
}
