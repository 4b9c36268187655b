/*
 * Unit action that stops the background music when it starts and, when an animation completes,
 * opens either the game over screen or the result screen depending on the unit's resurrection
 * flag.
 */
using UnityEngine;
using define;
using utillity;
using rennotia;
using behavior;

namespace behavior
{
	public class Action11002 : UnitAction
	{	
		private E_InGameUI kInGameUI = null;


		public Action11002()
		{
		}

		public override void onStart(Entity _me, Entity _from, Entity _to)
		{
			base.onStart(_me, _from, _to);

			SingletonObject<SoundMgr>.instance.stopBGMFromUI();

			// The lookup runs only while the field is null, and onFinish does not clear it, so
			// later runs reuse the first entity found on the in-game UI layer.
			if(null == kInGameUI)
			{
				rennotia.Vector<Entity> kEntitys = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.ingameui);
				kInGameUI = kEntitys.get(0) as E_InGameUI;
			}
		}

		public override void onFinish()
		{
			base.onFinish();
		}

		public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionUpdate( _me, _target, deltaTime);



			return rv;
		}

		public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionLateUpdate(_me, _target, deltaTime);

			return rv;
		}

		public override void 		onCompleteDelegate(string _animation, int loopCount)
		{
			if(null != vUnit)
			{
				// Without resurrection the gameoverui prefab is loaded from ingame; otherwise the
				// cached UI shows its result screen.
				if( false == vUnit.inGameInfomation.isResurrection)
				{
					GameObject vGameOver = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "gameoverui", false);
				}
				else
				{
					kInGameUI.doResultUI();                    
				}
			}
		}
	}
}
