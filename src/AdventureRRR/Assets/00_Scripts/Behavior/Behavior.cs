/*
 * Holds an entity's actions filed by category name and then by animation name, and runs only the
 * current animation's actions each update. pushAction files actions. onStart binds the entities
 * and inits every action. setCurrentAction stops the running set and starts the chosen one. The
 * update calls pass down the current actions until one returns true. onFinish stops, finishes and
 * disposes every action and clears all state. Dispose then hands the emptied object back to the
 * pool, so a reused Behavior starts with no actions.
 */
using System.Collections.Generic;
using ClassObjectPool;
using rennotia;

namespace behavior
{
	//----------------------------------------------------------------------------------------------------
	// the actions of an entity by category and animation; the current ones run each update
	//----------------------------------------------------------------------------------------------------
	public class Behavior : ClassObject, IBehaviorUpdate
	{
		protected Entity vMeEntity = null;
		protected Entity vFromEntity = null;
		protected Entity vToEntity = null;
		protected UnityEngine.GameObject vMe = null;
		protected UnityEngine.GameObject vFrom = null;
		protected UnityEngine.GameObject vTo = null;
		/// <summary>
		/// Category, then animation, then the actions. One action may be filed under several keys,
		/// and allActions collapses those repeats.
		/// </summary>
		protected Map<string, Map<string, Vector<Action>>> vActions = new Map<string, Map<string, Vector<Action>>>();
		protected Vector<Action> vCurrentActions = new Vector<Action>();
		protected string vCurrentCategory = string.Empty;
		protected string vCurrentAnimation = string.Empty;
		/// <summary>
		/// Set by onStart and cleared by onFinish. It decides whether pushAction inits a new action
		/// at once and whether Dispose must run onFinish first.
		/// </summary>
		private bool vIsStart = false;

		public Entity meEntity { get { return vMeEntity; } }
		public string currentCategoryName { get { return vCurrentCategory; } }
		public string currentAnimationName { get { return vCurrentAnimation; } }

		public void pushAction(string _category, string _animation, Action _action)
		{
			if (null == _action)
				return;

			// Missing category or animation maps are made on first use. Pushing the same action
			// twice under one key lists it twice here, so setCurrentAction starts it twice, though
			// allActions still returns it once.
			Map<string, Vector<Action>> kAnimations = vActions.get(_category);
			if (null == kAnimations)
				kAnimations = vActions.push(_category, new Map<string, Vector<Action>>());
			Vector<Action> kActions = kAnimations.get(_animation);
			if (null == kActions)
				kActions = kAnimations.push(_animation, new Vector<Action>());
			kActions.push(_action);

			// An action added after the start gets the same onInit the others got in onStart, with
			// the entities already bound.
			if (vIsStart)
				_action.onInit(this, vMeEntity, vFromEntity, vToEntity);
		}

		// a from that an onParser handed on before the start stays (an effect's unit)
		public virtual void onStart(Entity _me, Entity _from, Entity _to)
		{
			vMeEntity = _me;
			vFromEntity = null == vFromEntity ? _from : vFromEntity;
			vToEntity = _to;
			// The GameObjects are taken from the entities once here; a null entity gives a null
			// object.
			vMe = null == _me ? null : _me.gameObject;
			vFrom = null == vFromEntity ? null : vFromEntity.gameObject;
			vTo = null == _to ? null : _to.gameObject;
			vIsStart = true;
			// Each action is inited once even when filed under several animations, and it gets
			// vFromEntity, the kept one, not necessarily _from.
			foreach (Action kAction in allActions())
				kAction.onInit(this, _me, vFromEntity, _to);
		}

		public virtual void onFinish()
		{
			// The order matters: the running actions are stopped first, then every action is
			// finished and disposed back to the pool, then the maps are emptied so that nothing
			// disposed is reached again.
			for (int i = 0; i < vCurrentActions.count; ++i)
				vCurrentActions.get(i).onStop();
			foreach (Action kAction in allActions())
			{
				kAction.onFinish();
				kAction.Dispose();
			}
			vActions.allRemove();
			vCurrentActions.allRemove();
			vCurrentCategory = string.Empty;
			vCurrentAnimation = string.Empty;
			vIsStart = false;
			vMeEntity = null;
			vFromEntity = null;
			vToEntity = null;
			vMe = null;
			vFrom = null;
			vTo = null;
		}

		// each action once, in the order they were pushed
		List<Action> allActions()
		{
			List<Action> kList = new List<Action>();
			// The duplicate check compares with List.Contains and scans the list for each action,
			// so the cost grows with the square of the action count.
			foreach (Map<string, Vector<Action>> kAnimations in vActions.vValuesArray)
				foreach (Vector<Action> kActions in kAnimations.vValuesArray)
					for (int i = 0; i < kActions.count; ++i)
						if (!kList.Contains(kActions.get(i)))
							kList.Add(kActions.get(i));
			return kList;
		}

		// the actions of the category and animation become the current ones
		public void setCurrentAction(string _category, string _animation)
		{
			// The running actions are stopped even when the same category and animation are asked
			// again, so a repeat call restarts them.
			for (int i = 0; i < vCurrentActions.count; ++i)
				vCurrentActions.get(i).onStop();
			vCurrentActions.allRemove();

			// The names are stored before the lookup, so currentCategoryName reports the asked
			// category even when nothing was found and nothing runs.
			vCurrentCategory = _category;
			vCurrentAnimation = _animation;

			Map<string, Vector<Action>> kAnimations = vActions.get(_category);
			Vector<Action> kActions = null == kAnimations ? null : kAnimations.get(_animation);
			// An unknown category or animation leaves the current set empty, so the update calls
			// return false until another choice.
			if (null == kActions)
				return;
			vCurrentActions.push(kActions);
			// Actions get the entities bound by onStart; before onStart these are null.
			for (int i = 0; i < kActions.count; ++i)
				kActions.get(i).onStart(vMeEntity, vFromEntity, vToEntity);
		}

		public string getRandomAniamtion(string _category)
		{
			Map<string, Vector<Action>> kAnimations = vActions.get(_category);
			if (null == kAnimations || 0 == kAnimations.count)
				return string.Empty;
			string[] kNames = kAnimations.vKeyValues;
			// The integer Random.Range excludes its top, so with 3 names the index is 0, 1 or 2
			// and every name can be drawn.
			return kNames[UnityEngine.Random.Range(0, kNames.Length)];
		}

		public virtual bool onChangeAniamtion(string _category, string _animation)
		{
			setCurrentAction(_category, _animation);
			return true;
		}

		public virtual bool onChangeAniamtion(string _category)
		{
			// An empty or unknown category returns false here and leaves the running actions as
			// they were.
			string kAnimation = getRandomAniamtion(_category);
			if (string.IsNullOrEmpty(kAnimation))
				return false;
			return onChangeAniamtion(_category, kAnimation);
		}

		public bool onBehaviourUpdate(UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			// The first action that returns true ends the pass, so the actions after it get no
			// update this frame.
			foreach (Action kAction in vCurrentActions.vValuesArray)
				if (kAction.onBehaviourUpdate(_me, _target, deltaTime))
					return true;
			return false;
		}

		public bool onBehaviourLateUpdate(UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			foreach (Action kAction in vCurrentActions.vValuesArray)
				if (kAction.onBehaviourLateUpdate(_me, _target, deltaTime))
					return true;
			return false;
		}

		public override void Dispose()
		{
			// Only a started behaviour has actions to stop and dispose; either way base.Dispose
			// returns it to the pool.
			if (vIsStart)
				onFinish();
			base.Dispose();
		}
	}

	// what the parsers of the behaviour tool hand to an action
	public class BehaviorParser { }
	public class ActionParser { }

	public interface IBehaviorUpdate
	{
		bool onBehaviourUpdate(UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime);
		bool onBehaviourLateUpdate(UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime);
	}

	// the animation callbacks an action or a behaviour answers
	public interface IAnimationFuction
	{
		void onEvent(string _animation, string _event);
		void onAniamtionStart(string _animation);
		void onAniamtionEnd(string _animation);
		void onCompleteDelegate(string _animation, int loopCount);
	}

	// an entity whose animation its behaviour changes
	public interface IAnimation
	{
		void onChangeAniamtion(string _category, string _animation);
		void onChangeAniamtion(string _animation);
	}

	// what the behaviour commands call back on an action
	public interface ICommandAction
	{
		bool doDeath();
		bool doDamage(bool _value);
		bool doReturn();
		void doLoadResource(string _value);
		void doRandomAniamtion(string _category);
		void doAniamtion(string _category, string _animation);
	}

	public enum BehaviorCommandType
	{
		doRandomAniamtion,
		doAnimation,
		doDeath,
		doDamage,
		doReturn,
		doLoadResource,
	}
}

namespace ClassObjectPool
{
	// a command of the behaviour system (BehaviorCommand)
	public interface ICommand { }
}
