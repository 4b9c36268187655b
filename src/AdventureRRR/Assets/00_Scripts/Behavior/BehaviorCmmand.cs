/*
 * Defines pooled command objects that each hold a callback and its arguments, set through onStart,
 * and invoke that callback when onUpdate runs. The return of onUpdate is what a running command
 * queue checks. Animation commands always report true, the load-resource command always reports
 * false, and the death, damage and return commands pass on their callback's result, or false when
 * no callback is set.
 */
using System;
using UnityEngine;
using ClassObjectPool;

namespace behavior
{
	/// <summary>
	/// Base command whose onUpdate returns false, so a plain command never ends a queue pass. The
	/// nested delegate types are the callback shapes the subclasses store.
	/// </summary>
	public class BehaviorCommand : ClassObject, ICommand
	{
		public delegate bool Action();
		public delegate bool ActionBool(bool _value);
		public delegate void ActionString(string _value);

		/// <summary>
		/// Set by each subclass constructor to its own kind.
		/// </summary>
		protected BehaviorCommandType vType;

		public virtual bool onUpdate(GameObject _me, GameObject _target,float deltaTime)
		{
			return false;
		}
	}

	public class doRandomAniamtion : BehaviorCommand
	{
		System.Action<string> vfAction;
		string vCategory = string.Empty;
		
		public doRandomAniamtion()
		{
			vType = BehaviorCommandType.doRandomAniamtion;
		}
		
		public void onStart(System.Action<string> _action, string _category)
		{
			vfAction = _action;
			vCategory = _category;
		}
		
		/// <summary>
		/// Invokes the callback with the stored category and returns true even when no callback is
		/// set, which ends a queue pass.
		/// </summary>
		public override bool onUpdate(GameObject _me, GameObject _target,float deltaTime)
		{
			if(null != vfAction)
			{
				vfAction(vCategory);
			}

			return true;
		}
	}

	public class doAniamtion : BehaviorCommand
	{
		System.Action<string, string> vfAction;
		string vCategory = string.Empty;
		string vAniamtion = string.Empty;
		
		public doAniamtion()
		{
			vType = BehaviorCommandType.doAnimation;
		}
		
		public void onStart(System.Action<string, string> _action, string _category, string _aniamtion)
		{
			vfAction = _action;
			vCategory = _category;
			vAniamtion = _aniamtion;
		}
		
		/// <summary>
		/// Passes the stored category and animation name to the callback and returns true whether
		/// or not a callback is set.
		/// </summary>
		public override bool onUpdate(GameObject _me, GameObject _target,float deltaTime)
		{
			if(null != vfAction)
			{
				vfAction(vCategory, vAniamtion);
			}
			
			return true;
		}
	}

	public class doDeath : BehaviorCommand
	{
		Action vfAction;
		
		public doDeath()
		{
			vType = BehaviorCommandType.doDeath;
		}
		
		public void onStart(Action _action)
		{
			vfAction = _action;
		}
		
		/// <summary>
		/// The result comes from the callback; with no callback set it returns false.
		/// </summary>
		public override bool onUpdate(GameObject _me, GameObject _target,float deltaTime)
		{
			if(null != vfAction)
			{
				return vfAction();
			}
			
			return false;
		}
	}

	public class doDamage : BehaviorCommand
	{
		ActionBool vfAction;
		bool vValue;
		
		public doDamage()
		{
			vType = BehaviorCommandType.doDamage;
		}
		
		public void onStart(ActionBool _action, bool _value)
		{
			vfAction = _action;
			vValue = _value;
		}
		
		/// <summary>
		/// Passes the stored flag to the callback and returns the callback's result.
		/// </summary>
		public override bool onUpdate(GameObject _me, GameObject _target,float deltaTime)
		{
			if(null != vfAction)
			{
				return vfAction(vValue);
			}
			
			return false;
		}
	}

	public class doReturn : BehaviorCommand
	{
		Action vfAction;
		
		public doReturn()
		{
			vType = BehaviorCommandType.doReturn;
		}
		
		public void onStart(Action _action)
		{
			vfAction = _action;
		}
		
		public override bool onUpdate(GameObject _me, GameObject _target,float deltaTime)
		{
			if(null != vfAction)
			{
				return vfAction();
			}
			
			return false;
		}
	}

	public class doLoadResource : BehaviorCommand
	{
		ActionString vfAction;
		string vValue = string.Empty;

		public doLoadResource()
		{
			vType = BehaviorCommandType.doLoadResource;
		}
		
		public void onStart(ActionString _action, string _values)
		{
			vfAction = _action;
			vValue = _values;
		}
		
		/// <summary>
		/// Invokes the callback with the stored string but always returns false, so this command
		/// never ends a queue pass on its own.
		/// </summary>
		public override bool onUpdate(GameObject _me, GameObject _target,float deltaTime)
		{
			if(null != vfAction)
			{
				vfAction(vValue);
			}
			
			return false;
		}
	}
}
