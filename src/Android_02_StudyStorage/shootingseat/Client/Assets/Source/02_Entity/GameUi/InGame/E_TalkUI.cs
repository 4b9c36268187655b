/*
 * A pooled icon sprite that follows a target object. create pops an instance from the
 * "ingame"/"talkui" pool, and onParser picks the sprite from an index and caches the target's
 * E_Unit before the icon is pushed into LayerMgr. Entering the layer starts a one-second timer
 * whose callback removes the icon from LayerMgr. Each update advances that timer and moves the
 * icon over the target, and outLayer puts the icon back in the pool. allRemove sends every talkui
 * entity in LayerMgr down the same removal path.
 */
using UnityEngine;
using staticData;
using rennotia;
using define;



public class E_TalkUI : Entity
{
	[SerializeField]private UISprite vTalkSprite;
	
	private GameObject vTarget;
	
	private E_Unit vUnit;
	
	private utillity.Timer vTimer = new utillity.Timer();
	
	#region Override
	public override void init ()
	{
		vType = EntityType.talkui;
		
		base.init ();
		
		useLayer = false;
	}
	
	public override void pushGameData ()
	{
		base.pushGameData ();
	}
	
	public override void removeGameData ()
	{
		base.removeGameData ();
	}
	
	public override void enterLayer ()
	{
		base.enterLayer ();
		onStart();
	}
	
	public override void outLayer ()
	{
		base.outLayer ();
		
		E_GameResourceMgr.gGameResourceMgr.push("ingame","talkui",this);
	}
	
	public override void setLayer ()
	{
		base.setLayer ();
	}
	#endregion	
	
	#region Private 
	private void onStart()
	{
		vTimer.onStartTimer(1.0f,onFinish);
	}
	
	private void onFinish()
	{
		// Clearing the target stops the repositioning in onUpdateFromLayer.
		useLayer = false;
		SingletonObject<LayerMgr>.instance.remove(this);
		vTarget = null;
	}
	#endregion 
	
	public void onParser(ulong _idx, GameObject _target)
	{
		vTarget = _target;
		
		// Indices 1 to 9 become cases 0 to 8; for example, _idx 5 gives case 4 and
		// "attack_speed_box". Cases 0 and 1 and any index outside the range set no name, so the
		// sprite keeps the name it already had.
		if(_idx >=1 && _idx <=9)
		{
			switch(_idx-1)
			{
			case 0: // 방어력 
				break;
			case 1: // 공격력
				break;
			case 2: // 다이나믹
				vTalkSprite.spriteName = "mighty_box";
				break;
			case 3: // 에너지 파동
				vTalkSprite.spriteName = "shild_box";
				break;
			case 4: // 어택 스피드 
				vTalkSprite.spriteName = "attack_speed_box";
				break;
			case 5: // 파괴 데미지 
				vTalkSprite.spriteName = "powerup_box";
				break;
			case 6: // 동시발사
				vTalkSprite.spriteName = "double_shot_box";
				break;
			case 7: // 3방향 발사 
				vTalkSprite.spriteName = "triple_shot_box";
				break;
			case 8: // 4방향 발사 
				vTalkSprite.spriteName = "quad_shot_box";
				break;
			}
		}
		
		// 유닛 타입 체크 
		vUnit = _target.GetComponent<E_Unit>();
		
		// The sprite is resized to its new image only after the name is set.
		vTalkSprite.MakePixelPerfect();
		vTalkSprite.alpha = 0.9f;
	}
	
	public void doReturn()
	{
		onFinish();
	}
	
	#region LayerMgr
	public override void onUpdateFromLayer ()
	{
		vTimer.updateTimer(@global.sFunction.worldTime);
		// 위치 셋팅 
		
		if(null != vTarget)
		{
			if(null != vUnit)
			{
				// Example: a unit at (2, 1, 0) with renderer height 1.5 puts the icon at (2.4,
				// 2.5, 0).
				Vector3 hpPoint = vUnit.transform.position;
				hpPoint.x += 0.4f;	
				hpPoint.y += vUnit.animator.rendererBounds.size.y;
				transform.position = hpPoint;
			}
			else
			{
				transform.position = vTarget.transform.position;
			}
		}
	}
	
	public override void onLateUpdateFromLayer ()
	{
		yAxisSort();
	}
	#endregion
	
	public static E_TalkUI create(ulong _idx , GameObject _target)
	{
		E_TalkUI E = E_GameResourceMgr.gGameResourceMgr.pop<E_TalkUI>("ingame" , "talkui");;
		
		if(null != E)
		{
			E.onParser(_idx,_target);
			SingletonObject<LayerMgr>.instance.push(E);
		}
		return E;
	}
	
	public static void allRemove()
	{
		Vector<Entity> tempMonsterList = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.talkui);
		
		// Each entry goes through doReturn, which removes it from LayerMgr.
		for(int i =0;i<tempMonsterList.count;i++)
		{
			E_TalkUI tempGameObject = (tempMonsterList.get(i)) as E_TalkUI;
			tempGameObject.doReturn();
		}
	}
}
