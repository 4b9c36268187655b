/*
 * Holds nine gun mount objects in a three by three grid and the timed guns attached to them, keyed
 * by position 1 (top left) through 9 (bottom right) in reading order. Guns are built from static
 * firing data through Gun.create or taken from a monster definition, and onUpdateGuns counts each
 * gun down and hands it to a callback when its time runs out. shoot instead builds a fresh set
 * into a static list shared by every Guns component and fires it all at once. Awake must run
 * before any push, since pushGun only fetches existing lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using staticData;
using utillity;
using rennotia;
using behavior;

public class Guns : MonoBehaviour
{
	/// <summary>
	/// Shared by all instances; shoot clears and refills it on each call.
	/// </summary>
	static Vector<Gun> gGuns = new Vector<Gun>();

	/// <summary>
	/// One firing slot: its static firing, type, blow, guided missile and collider records, the
	/// mount object it fires from, its color and size, and the seconds left until it next fires.
	/// </summary>
	public class Gun
	{
		public Firings vFirings;
		public FiringType vFiringType;
		public BlowType vBlowType;
		public GuidedMissileType vGuidedMissileType;
		public staticData.FiringCollider vFiringCollider;

		public GameObject vGunObject;
		Color vColor 				= Color.white;
		float vSize 				= 1f;
		public float vCreateTime 	= 0f;

		public Color color { get { return vColor;}}
		public float size { get { return vSize;}}

		public void load(float _leaveDelta)
		{
			// The overshoot of the last countdown is subtracted so timing does not drift: with a
			// createTime of 0.5 and an overshoot of 0.05, the next shot is due in 0.45 seconds.
			vCreateTime = vFirings.createTime - _leaveDelta;
		}

		public void loadColor()
		{
			// colors is a colon-separated red:green:blue string parsed with the invariant culture;
			// only three parts are read and alpha keeps white's 1. An empty string leaves the
			// color white.
			if( false == sFunction.isEmpty(vFirings.colors))
			{
				string[] vStrColors = Parser.parserFromSplit(vFirings.colors, ":");
				vColor.r = float.Parse(vStrColors[0], System.Globalization.CultureInfo.InvariantCulture);
				vColor.g = float.Parse(vStrColors[1], System.Globalization.CultureInfo.InvariantCulture);
				vColor.b = float.Parse(vStrColors[2], System.Globalization.CultureInfo.InvariantCulture);
			}

			vSize = vFirings.size;
		}

		public static Gun create(ulong _firingIdx, GameObject _gunObject)
		{
			StaticDataInfomation kInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

			Firings vFirings = kInfomation.firings.get(_firingIdx);
			if(null == vFirings)
			{
				return null;
			}

			FiringType vFiringType = kInfomation.firingTypes.get(vFirings.firingTypeIdx);
			if(null == vFiringType)
			{
				return null;
			}

			GuidedMissileType vGuidedMissileType = kInfomation.guidedMissileTypes.get(vFirings.guidedMissileTypeIdx);
			if(null == vGuidedMissileType)
			{
				return null;
			}

			BlowType vBlowType = kInfomation.blowTypes.get(vFirings.blowTypeIdx);
			if(null == vBlowType)
			{
				return null;
			}

			// The collider table is read with the firing type index, so firing type and collider
			// share a key.
			staticData.FiringCollider vFiringCollider = kInfomation.firingColliders.get(vFirings.firingTypeIdx);
			if(null == vFiringCollider)
			{
				return null;
			}


			Gun vGun 				= new Gun();
			vGun.vFirings 			= vFirings;
			vGun.vFiringType 		= vFiringType;
			vGun.vBlowType 			= vBlowType;
			vGun.vGuidedMissileType  = vGuidedMissileType;
			vGun.vGunObject      	= _gunObject;
			vGun.vFiringCollider  	= vFiringCollider;

			// load(0) makes the first shot wait a full createTime.
			vGun.load(0);
			vGun.loadColor();
			return vGun;
		}

		/// <summary>
		/// Same lookups as the overload above, but the gun gets no mount object.
		/// </summary>
		public static Gun create(ulong _firingIdx)
		{
			StaticDataInfomation kInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

			Firings vFirings = kInfomation.firings.get(_firingIdx);
			if(null == vFirings)
			{
				return null;
			}

			FiringType vFiringType = kInfomation.firingTypes.get(vFirings.firingTypeIdx);
			if(null == vFiringType)
			{
				return null;
			}

			GuidedMissileType vGuidedMissileType = kInfomation.guidedMissileTypes.get(vFirings.guidedMissileTypeIdx);
			if(null == vGuidedMissileType)
			{
				return null;
			}

			BlowType vBlowType = kInfomation.blowTypes.get(vFirings.blowTypeIdx);
			if(null == vBlowType)
			{
				return null;
			}

			staticData.FiringCollider vFiringCollider = kInfomation.firingColliders.get(vFirings.firingTypeIdx);
			if(null == vFiringCollider)
			{
				return null;
			}


			Gun vGun 				= new Gun();
			vGun.vFirings 			= vFirings;
			vGun.vFiringType 		= vFiringType;
			vGun.vBlowType 			= vBlowType;
			vGun.vGuidedMissileType  = vGuidedMissileType;
			vGun.vGunObject      	= null;
			vGun.vFiringCollider	= vFiringCollider;

			vGun.load(0);
			vGun.loadColor();
			return vGun;
		}
	}

	[SerializeField]
	private GameObject vLeftTopGun;
	[SerializeField]
	private GameObject vTopGun;
	[SerializeField]
	private GameObject vRightTopGun;
	[SerializeField]
	private GameObject vLeftGun;
	[SerializeField]
	private GameObject vCenterGun;
	[SerializeField]
	private GameObject vRightGun;
	[SerializeField]
	private GameObject vLeftBottomGun;
	[SerializeField]
	private GameObject vBottomGun;
	[SerializeField]
	private GameObject vRightBottomGun;

	/// <summary>
	/// Position key to the guns fired from that mount; several guns may share one position.
	/// </summary>
	Map<int, Vector<Gun>> vGuns = new Map<int, Vector<Gun>>();

	public void Awake()
	{
		onInitGuns();
	}

	public void onInitGuns()
	{
		// Keys 1 through 14 get empty lists; the pushes in this class use 1 to 9.
		for(int i = 1; i < 15; ++i)
		{
			vGuns.push(i, new Vector<Gun>());
		}
	}

	/// <summary>
	/// Moves the nine mounts to the point's layout; a null point leaves them where they are.
	/// </summary>
	public void onParserGuns(E_StageMgr.MonsterExtend _point)
	{
		if(null == _point)
		{
			return;
		}

		vLeftTopGun.transform.localPosition 	= _point.topLeft;
		vTopGun.transform.localPosition 		= _point.top;
		vRightTopGun.transform.localPosition 	= _point.topRight;
		vLeftGun.transform.localPosition 		= _point.left;
		vCenterGun.transform.localPosition 		= _point.center;
		vRightGun.transform.localPosition 		= _point.right;
		vLeftBottomGun.transform.localPosition 	= _point.bottomLeft;
		vBottomGun.transform.localPosition 		= _point.bottom;
		vRightBottomGun.transform.localPosition = _point.bottomRight;
	}

	/// <summary>
	/// Replaces all guns with those the monster defines, binding each to the mount for its
	/// position; the Gun objects are shared references, so their vGunObject is overwritten in
	/// place.
	/// </summary>
	public void onMonsterParserGuns(E_StageMgr.MonsterExtend _monster)
	{
		onClearGun();

		if(null != _monster.topLeftGun)
		{
			Gun vGun = _monster.topLeftGun;
			vGun.vGunObject = vLeftTopGun;
			pushGun(1, vGun);
		}

		if(null != _monster.topGun)
		{
			Gun vGun = _monster.topGun;
			vGun.vGunObject = vTopGun;
			pushGun(2, vGun);
		}

		if(null != _monster.topRightGun)
		{
			Gun vGun = _monster.topRightGun;
			vGun.vGunObject = vRightTopGun;
			pushGun(3, vGun);
		}

		if(null != _monster.leftGun)
		{
			Gun vGun = _monster.leftGun;
			vGun.vGunObject = vLeftGun;
			pushGun(4, vGun);
		}

		if(null != _monster.centerGun)
		{
			Gun vGun = _monster.centerGun;
			vGun.vGunObject = vCenterGun;
			pushGun(5, vGun);
		}

		if(null != _monster.rightGun)
		{
			Gun vGun = _monster.rightGun;
			vGun.vGunObject = vRightGun;
			pushGun(6, vGun);
		}

		if(null != _monster.bottomLeftGun)
		{
			Gun vGun = _monster.bottomLeftGun;
			vGun.vGunObject = vLeftBottomGun;
			pushGun(7, vGun);
		}

		if(null != _monster.bottomGun)
		{
			Gun vGun = _monster.bottomGun;
			vGun.vGunObject = vBottomGun;
			pushGun(8, vGun);
		}

		if(null != _monster.bottomRightGun)
		{
			Gun vGun = _monster.bottomRightGun;
			vGun.vGunObject = vRightBottomGun;
			pushGun(9, vGun);
		}
	}

	/// <summary>
	/// Builds guns from a static guns record; an unknown index returns before clearing, leaving the
	/// current guns in place. A zero firing index means no gun at that position.
	/// </summary>
	public void onParserGuns(ulong _gunsIdx)
	{
		StaticDataInfomation kInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

		staticData.Guns vGuns = kInfomation.guns.get(_gunsIdx);
		if(null == vGuns)
		{
			return;
		}

		onClearGun();


		if(0 != vGuns.leftTopFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.leftTopFiringTypeIdx, vLeftTopGun);
			pushGun(1, vGun);
		}

		if(0 != vGuns.topFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.topFiringTypeIdx, vTopGun);
			pushGun(2, vGun);
		}

		if(0 != vGuns.rightTopFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.rightTopFiringTypeIdx, vRightTopGun);
			pushGun(3, vGun);
		}

		if(0 != vGuns.leftFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.leftFiringTypeIdx, vLeftGun);
			pushGun(4, vGun);
		}

		if(0 != vGuns.centerFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.centerFiringTypeIdx, vCenterGun);
			pushGun(5, vGun);
		}

		if(0 != vGuns.rightFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.rightFiringTypeIdx, vRightGun);
			pushGun(6, vGun);
		}

		if(0 != vGuns.leftBottomFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.leftBottomFiringTypeIdx, vLeftBottomGun);
			pushGun(7, vGun);
		}

		if(0 != vGuns.bottomFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.bottomFiringTypeIdx, vBottomGun);
			pushGun(8, vGun);
		}

		if(0 != vGuns.rightBottomFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.rightBottomFiringTypeIdx, vRightBottomGun);
			pushGun(9, vGun);
		}
	}

	public void pushGun(int _positionType, Gun _gun)
	{
		// The list must already exist from onInitGuns, since none is created here.
		Vector<Gun> kGuns = vGuns.get(_positionType);
		kGuns.push(_gun);
	}

	public void onClearGun()
	{
		// Each list is emptied but every key stays, so later pushes still find their list.
		Dictionary<int, Vector<Gun>>.Enumerator kEnumerator = vGuns.enumerator;

		while(kEnumerator.MoveNext())
		{
			kEnumerator.Current.Value.allRemove();
		}
	}

	public void onUpdateGuns(float _deltaTime, Action<Gun> _caller)
	{
		Dictionary<int, rennotia.Vector<Gun>>.Enumerator vEnumator = vGuns.vContainPtr.GetEnumerator();
		while(vEnumator.MoveNext())
		{
			List<Guns.Gun>.Enumerator kEnumerator = vEnumator.Current.Value.vContainPtr.GetEnumerator();
			while(kEnumerator.MoveNext())
			{
				// fDeltaTime is the time left after this frame; a negative value is the overshoot
				// passed to load, e.g. 0.1 left minus a 0.15 frame gives -0.05 and reloads with
				// 0.05 subtracted.
				float fDeltaTime 		= kEnumerator.Current.vCreateTime -= _deltaTime;
				if(kEnumerator.Current.vCreateTime < 0)
				{
					if(null != _caller)
					{
						// A gun fires at most once per call, even if the frame was longer than a
						// full createTime.
						_caller(kEnumerator.Current);
					}
					kEnumerator.Current.load(Mathf.Abs(fDeltaTime));
				}
			}
		}
	}

	/// <summary>
	/// One-off volley: builds a fresh gun for each nonzero firing index and calls the caller for
	/// each right away, leaving the timed guns in vGuns untouched. An unknown index returns before
	/// gGuns is cleared.
	/// </summary>
	public void shoot(ulong _gunIdx, Action<Gun> _caller)
	{
		StaticDataInfomation kInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

		staticData.Guns vGuns = kInfomation.guns.get(_gunIdx);
		if(null == vGuns)
		{
			return;
		}

		gGuns.allRemove();

		if(0 != vGuns.leftTopFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.leftTopFiringTypeIdx, vLeftTopGun);
			gGuns.push(vGun);
		}

		if(0 != vGuns.topFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.topFiringTypeIdx, vTopGun);
			gGuns.push(vGun);
		}

		if(0 != vGuns.rightTopFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.rightTopFiringTypeIdx, vRightTopGun);
			gGuns.push(vGun);
		}

		if(0 != vGuns.leftFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.leftFiringTypeIdx, vLeftGun);
			gGuns.push(vGun);
		}

		if(0 != vGuns.centerFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.centerFiringTypeIdx, vCenterGun);
			gGuns.push(vGun);
		}

		if(0 != vGuns.rightFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.rightFiringTypeIdx, vRightGun);
			gGuns.push(vGun);
		}

		if(0 != vGuns.leftBottomFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.leftBottomFiringTypeIdx, vLeftBottomGun);
			gGuns.push(vGun);
		}

		if(0 != vGuns.bottomFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.bottomFiringTypeIdx, vBottomGun);
			gGuns.push(vGun);
		}

		if(0 != vGuns.rightBottomFiringTypeIdx)
		{
			Gun vGun 		= Gun.create(vGuns.rightBottomFiringTypeIdx, vRightBottomGun);
			gGuns.push(vGun);
		}

		// The caller check sits inside the loop, so a null caller fires nothing.
		for(int i = 0; i < gGuns.count; ++i)
		{
			if(null != _caller)
			{
				_caller(gGuns.get(i));
			}
		}
	}
}
