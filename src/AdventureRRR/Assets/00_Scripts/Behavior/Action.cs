/*
 * Runs a per-frame pipeline of command objects for a behavior and tracks the acting, source and
 * target objects both as GameObjects and as Entity components. Callers queue one-shot commands
 * with pushCommand and lasting ones with pushUpdateCommand or pushLateUpdateCommand. Each update
 * or late-update pass moves staged commands into the active queue, runs that queue, then the
 * matching lasting list, then the subclass hook, and stops at the first true result. onInit or
 * onStart sets up the participants; onFinish drops every reference and disposes every held command
 * so the pooled instance can be reused.
 */
using ClassObjectPool;
using UnityEngine;
using behavior;

namespace behavior
{
	/// <summary>
	/// Pooled base class. Subclasses override onActionUpdate and onActionLateUpdate for their own
	/// per-frame work, and a true result from any stage is returned through IBehaviorUpdate.
	/// </summary>
	public class Action : ClassObject, IBehaviorUpdate
	{
		protected Behavior vBehavior = null;
		protected GameObject vMe = null;
		protected GameObject vFrom = null;
		protected GameObject vTo = null;

		protected BehaviorParser vBehaviorParser = null;
		protected ActionParser vActionParser = null;
		
		protected Entity vMeEntity = null;
		protected Entity vFromEntity = null;
		protected Entity vToEntity = null;

		/// <summary>
		/// Per-key command lists. onFinish disposes every command in each list, empties each list,
		/// then clears the map.
		/// </summary>
		protected rennotia.Map<string, rennotia.Vector<BehaviorCommand>> vAnimationCommands = new rennotia.Map<string, rennotia.Vector<BehaviorCommand>>();
		/// <summary>
		/// Lasting commands that run on every update pass in list order. They are not disposed
		/// after running and stay until onFinish.
		/// </summary>
		protected rennotia.Vector<BehaviorCommand> vUpateCommansLoof = new rennotia.Vector<BehaviorCommand>();
		protected rennotia.Vector<BehaviorCommand> vLateUpdateCommansLoof = new rennotia.Vector<BehaviorCommand>();
		/// <summary>
		/// Active one-shot queue, drained front to back by onUpdateCommands(GameObject, ...). Each
		/// command is disposed right after it runs.
		/// </summary>
		protected rennotia.Vector<BehaviorCommand> vCommans = new rennotia.Vector<BehaviorCommand>();
		/// <summary>
		/// Staging queue filled by pushCommand. Its contents move into vCommans only at the start
		/// of an update or late-update pass, so a command pushed while vCommans is draining waits
		/// for the next pass.
		/// </summary>
		protected rennotia.Vector<BehaviorCommand> vCommanReadys = new rennotia.Vector<BehaviorCommand>();
		/// <summary>
		/// String sets read by isExistLockAniamtion and isExistLockCategory. They are filled by the
		/// push methods or the newline parsers and emptied by onFinish.
		/// </summary>
		protected rennotia.Set<string> vLockAniamtions = new rennotia.Set<string>();
		protected rennotia.Set<string> vLockCategorys = new rennotia.Set<string>();

		public Entity meEntity { get { return vMeEntity; } }
		public Entity fromEntity { get { return vFromEntity; } }
		public Entity toEntity { get { return vToEntity; } }
		
		/// <summary>
		/// Entity-based setup that derives each GameObject from its Entity. A null entity leaves
		/// the matching GameObject field as it was. The active and staging queues are emptied
		/// without disposing their commands; the lasting lists, lock sets and animation commands
		/// are left untouched.
		/// </summary>
		public virtual void onInit(Behavior _behavior, Entity _me, Entity _from, Entity _to)
		{
			vBehavior = _behavior;

			vMeEntity = _me;
			vFromEntity = _from;
			vToEntity = _to;

			if(null != vMeEntity)
			{
				vMe = vMeEntity.gameObject;
			}

			if(null != vFromEntity)
			{
				vFrom = vFromEntity.gameObject;
			}

			if(null != vToEntity)
			{
				vTo = vToEntity.gameObject;
			}

			vCommans.allRemove();
			vCommanReadys.allRemove();
		}

		/// <summary>
		/// GameObject-based setup that looks up the Entity component on each non-null object, so an
		/// object without an Entity sets that field to null. A null object leaves the matching
		/// Entity field as it was.
		/// </summary>
		public virtual void onInit(Behavior _behavior, GameObject _me, GameObject _from, GameObject _to)
		{
			vBehavior = _behavior;
			
			vMe = _me;
			vFrom = _from;
			vTo = _to;

			if(null != vMe)
			{
				vMeEntity = vMe.GetComponent<Entity>();
			}

			if(null != vFrom)
			{
				vFromEntity = vFrom.GetComponent<Entity>();
			}

			if(null != vTo)
			{
				vToEntity = vTo.GetComponent<Entity>();
			}

			vCommans.allRemove();
			vCommanReadys.allRemove();
		}

		/// <summary>
		/// Same as the Entity onInit, except that vBehavior is not assigned, so the behavior set
		/// earlier by onInit is kept.
		/// </summary>
		public virtual void onStart(Entity _me, Entity _from, Entity _to)
		{
			vMeEntity = _me;
			vFromEntity = _from;
			vToEntity = _to;
			
			if(null != vMeEntity)
			{
				vMe = vMeEntity.gameObject;
			}
			
			if(null != vFromEntity)
			{
				vFrom = vFromEntity.gameObject;
			}
			
			if(null != vToEntity)
			{
				vTo = vToEntity.gameObject;
			}
			
			vCommans.allRemove();
			vCommanReadys.allRemove();
		}

		/// <summary>
		/// GameObject counterpart of onStart. It keeps vBehavior and rebuilds the Entity fields by
		/// component lookup.
		/// </summary>
		public virtual void onStart(GameObject _me, GameObject _from, GameObject _to)
		{
			vMe = _me;
			vFrom = _from;
			vTo = _to;

			if(null != vMe)
			{
				vMeEntity = vMe.GetComponent<Entity>();
			}
			
			if(null != vFrom)
			{
				vFromEntity = vFrom.GetComponent<Entity>();
			}
			
			if(null != vTo)
			{
				vToEntity = vTo.GetComponent<Entity>();
			}

			vCommans.allRemove();
			vCommanReadys.allRemove();
		}

		public virtual void onStop()
		{
		}

		/// <summary>
		/// Returns the instance to a blank state. Each command in the active, staging, both lasting
		/// lists and every animation list is disposed before its list is cleared, so each one gets
		/// its Dispose call.
		/// </summary>
		public virtual void onFinish()
		{
			vBehavior = null;
			vMe = null;
			vFrom = null;
			vTo = null;

			vMeEntity = null;
			vFromEntity = null;
			vToEntity = null;

			vLockAniamtions.allRemove();
			vLockCategorys.allRemove();

			for(int i = 0; i < vCommans.count; ++i)
			{
				vCommans[i].Dispose();
			}

			vCommans.allRemove();

			for(int i = 0; i < vCommanReadys.count; ++i)
			{
				vCommanReadys[i].Dispose();
			}

			vCommanReadys.allRemove();

			for(int i = 0; i < vUpateCommansLoof.count; ++i)
			{
				vUpateCommansLoof[i].Dispose();
			}
			
			vUpateCommansLoof.allRemove();

			for(int i = 0; i < vLateUpdateCommansLoof.count; ++i)
			{
				vLateUpdateCommansLoof[i].Dispose();
			}
			
			vLateUpdateCommansLoof.allRemove();

			var tDic = vAnimationCommands.vContainPtr.GetEnumerator();
			while(tDic.MoveNext())
			{
				var tCommands = tDic.Current.Value;
				for(int i = 0; i < tCommands.count; ++i)
				{
					tCommands[i].Dispose();
				}
				tCommands.allRemove();
			}
			vAnimationCommands.allRemove();
		}

		/// <summary>
		/// The command does not run here; it waits in the staging queue until the next update or
		/// late-update pass.
		/// </summary>
		public void pushCommand(BehaviorCommand _command)
		{
			vCommanReadys.push(_command);
		}
		
		public void pushUpdateCommand(BehaviorCommand _command)
		{
			vUpateCommansLoof.push(_command);
		}

		public void pushLateUpdateCommand(BehaviorCommand _command)
		{
			vLateUpdateCommansLoof.push(_command);
		}

		/// <summary>
		/// Pops and runs commands front to back, disposing each one after it runs. The first true
		/// result ends the pass: every command still queued is disposed without running. Example:
		/// with queue [doAniamtion, doDamage], doAniamtion always returns true, so doDamage is
		/// disposed unrun and the method returns true. Returns false when the queue empties with no
		/// true result.
		/// </summary>
		public virtual bool onUpdateCommands(GameObject _me, GameObject _target, float deltaTime)
		{
			var tCommand = vCommans.frontPop();
			while(null != tCommand)
			{
				var tReftun = tCommand.onUpdate(_me, _target, deltaTime);
				tCommand.Dispose();
				if(true == tReftun)
				{
					for(int i = 0; i < vCommans.count; ++i)
					{
						vCommans[i].Dispose();
					}
					vCommans.allRemove();
					return true;
				}
				tCommand = vCommans.frontPop();
			}
			
			return false;
		}

		/// <summary>
		/// Appends every staged command behind any already active, then empties the staging list.
		/// </summary>
		public void onUpdateCommands()
		{
			vCommans.push(vCommanReadys);
			vCommanReadys.allRemove();
		}

		/// <summary>
		/// Runs each lasting update command without removing or disposing it. The first true result
		/// stops the loop, so later commands in the list skip this frame.
		/// </summary>
		public virtual bool onUpdateCommandsLoof(GameObject _me, GameObject _target,float deltaTime)
		{
			for(int i = 0; i < vUpateCommansLoof.count; ++i)
			{
				var tReturn = vUpateCommansLoof[i].onUpdate(_me, _target, deltaTime);
				if(true == tReturn)
					return true;
			}
			
			return false;
		}

		/// <summary>
		/// Late-update counterpart of onUpdateCommandsLoof, run over its own list.
		/// </summary>
		public virtual bool onLateUpdateCommandsLoof(GameObject _me, GameObject _target, float deltaTime)
		{
			for(int i = 0; i < vLateUpdateCommansLoof.count; ++i)
			{
				var tReturn = vLateUpdateCommansLoof[i].onUpdate(_me, _target, deltaTime);
				if(true == tReturn)
					return true;
			}
			
			return false;
		}

		public virtual void pushLockAniamtion(string _aniamtion)
		{
			vLockAniamtions.push(_aniamtion);
		}

		public virtual void pushLockCategory(string _category)
		{
			vLockCategorys.push(_category);
		}

		public virtual bool isExistLockAniamtion(string _aniamtion)
		{
			return vLockAniamtions.isExist(_aniamtion);
		}

		public virtual bool isExistLockCategory(string _category)
		{
			return vLockCategorys.isExist(_category);
		}

		public virtual void onParser(BehaviorParser _behaviorparser, ActionParser _actionparser)
		{
			vBehaviorParser = _behaviorparser;
			vActionParser = _actionparser;
		}

		/// <summary>
		/// Splits the text on newlines and adds each piece to the category lock set. Null, empty or
		/// "none" adds nothing, and so does a null split result.
		/// </summary>
		public virtual void onLockCategoryParser(string _parser)
		{
			if(true == sFunction.isEmpty(_parser))
				return;

			var tParserList = utillity.Parser.parserFromSplit(_parser, "\n");
			if(null != tParserList)
			{
				for(int i = 0; i < tParserList.Length; ++i)
					vLockCategorys.push(tParserList[i]);
			}
		}

		/// <summary>
		/// Same as onLockCategoryParser, but fills the animation lock set.
		/// </summary>
		public virtual void onLockAnimationParser(string _parser)
		{
			if(true == sFunction.isEmpty(_parser))
				return;

			var tParserList = utillity.Parser.parserFromSplit(_parser, "\n");
			if(null != tParserList)
			{
				for(int i = 0; i < tParserList.Length; ++i)
					vLockAniamtions.push(tParserList[i]);
			}
		}
		
		/// <summary>
		/// Per-frame entry point. The order is: move staged commands, drain the one-shot queue, run
		/// the lasting update list, then call onActionUpdate. Each stage runs only when every
		/// earlier one returned false, and a true result is returned at once. The one-shot queue is
		/// also drained by the late pass, so a staged command runs in whichever pass comes next.
		/// </summary>
		public bool onBehaviourUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			onUpdateCommands();

			if(onUpdateCommands(_me, _target, deltaTime))
				return true;

			if(onUpdateCommandsLoof(_me, _target, deltaTime))
				return true;

			return onActionUpdate(_me, _target, deltaTime);
		}

		/// <summary>
		/// Same order as onBehaviourUpdate, but uses the late lasting list and onActionLateUpdate;
		/// the shared one-shot queue is drained here as well.
		/// </summary>
		public bool onBehaviourLateUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			onUpdateCommands();
			
			if(onUpdateCommands(_me, _target, deltaTime))
				return true;

			if(onLateUpdateCommandsLoof(_me, _target, deltaTime))
				return true;

			return onActionLateUpdate(_me, _target, deltaTime);
		}

		/// <summary>
		/// Default hook that does nothing and returns false; subclasses override it.
		/// </summary>
		public virtual bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			return false;
		}

		public virtual bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			return false;
		}
	}
}
