/*
 * Groups entities under one layer object loaded from a prefab and drives their per-frame updates.
 * A map holds entities by identity, and a separate list holds those implementing ILayerProcess.
 * push parents and registers an entity; remove unregisters it and, for direct children, disposes
 * and destroys it. After each push and remove the update list is re-sorted by type, then identity,
 * which sets the order of layerUpdate and layerLateUpdate.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class ILayerProcessSort : IComparer<ILayerProcess>
{
	/// <summary>
	/// Entries that are not an Entity sort first. Otherwise lower p_Type comes first, and within
	/// one type lower identity; equal type and identity give 0.
	/// </summary>
	public int Compare(ILayerProcess a, ILayerProcess b)
	{
		Entity lhs = a as Entity;
		Entity rhs = b as Entity;
		
		if (null == lhs)		return -1;
		if (null == rhs)		return 1;
		
		if (lhs.p_Type == rhs.p_Type)
		{
			if (lhs.identity > rhs.identity)		return 1;
			if (lhs.identity < rhs.identity)		return -1;
		}
		
		if (lhs.p_Type > rhs.p_Type)		return 1;
		else if (lhs.p_Type < rhs.p_Type)		return -1;
		else											return 0;
		
	}
}

public class IEntitySort : IComparer<Entity>
{
	/// <summary>
	/// Orders by identity descending, so higher identities come first; a null on the left sorts
	/// first.
	/// </summary>
	public int Compare(Entity a, Entity b)
	{
		Entity lhs = a as Entity;
		Entity rhs = b as Entity;
		
		if (null == lhs)		return -1;
		if (null == rhs)		return 1;
		
		if (lhs.identity == rhs.identity)			return 0;
		if (lhs.identity > rhs.identity)			return -1;
		else if (lhs.identity < rhs.identity)		return 1;
			
		return 0;
	}
}

//---------------------------------------------------------
// 레이어의 기본단위
//---------------------------------------------------------
public class Layer : global::Identity
{
	protected GameObject vRootLayer = null;
	protected GameObject vLayer = null;
	protected define.LayerType vType;
	
	protected int vRenderQueue = 0;
	// layer 내 ordering 값
	protected int vPanelDepthSort = 0;

	protected UIPanel vPanel = null;

	protected rennotia.Map<ulong, Entity> vEntityContain = null;
	private rennotia.Vector<ILayerProcess> vUpdateContain = null;

	ILayerProcessSort vLayerProcessSort = new ILayerProcessSort();

	// 생성자
	public Layer(GameObject _Layer)
	{
		vRootLayer = _Layer;

		// 레이어 생성
		vLayer = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>("common", "common", "layersource", false);

		// 하이어라키 상에 레이어 부착
		global::sFunction.lockedTransformFromParent(vRootLayer.transform, vLayer.transform);

		// init runs before vType is read for the Unity layer name, so an override of init is where
		// vType can be given a value; the prefab is already attached by then.
		init();

		vLayer.layer = LayerMask.NameToLayer(vType.ToString());
	}

	// 패널 깊이 정렬값
	public int pushPanelDepthSort()
	{
		// Pre-increment, so the first call returns 1; removePanelDepthSort undoes one step.
		return ++vPanelDepthSort;
	}

	public int removePanelDepthSort()
	{
		return --vPanelDepthSort;
	}

	#region property
	public define.LayerType p_Type
	{
		get	{ return vType; }
	}

	public UIPanel p_Panel
	{
		get	{ return vPanel; }
		set	{ vPanel = value; }
	}
	#endregion

	public virtual void init()
	{
		// Both containers are rebuilt on every init call, dropping whatever they held.
		vEntityContain = new rennotia.Map<ulong, Entity>(200);
		vUpdateContain = new rennotia.Vector<ILayerProcess>(200);

		if (null == vLayer)
			return;

		initLayerPanel(vLayer.GetComponent<UIPanel>());
	}

	public virtual void initLayerPanel(UIPanel _Panel)
	{
		if (null == _Panel)
		{
			return;
		}

		// renderQueue는 layer에 따라 다르다.
		vRenderQueue = global::sFunction.getLayerDepthValue(vType);

		// UIpanel의 deep값으로 그리기 순서를 결정한다.(값이 크면 나중에 그려짐[앞에서 보게 됨])
		_Panel.depth = vRenderQueue;

		// z 값은 100에서 입력된 값과의 차이값이다. (레이어가 뒤로 갈수록 값이 커짐)
		Vector3 layerPos = _Panel.transform.localPosition;
		// Example: a layer type of value 3 gets z = 100 - 30 = 70.
		layerPos.z = 100.0f - ((int)vType * 10);
		_Panel.transform.localPosition = layerPos;

		vPanel = _Panel;
	}

	public virtual void destroy()
	{
		vEntityContain.allRemove();
		vEntityContain = null;
		vUpdateContain.allRemove();
		vUpdateContain = null;
	}

	// 레이어 업데이트
	public virtual void layerUpdate()
	{
		// Entities are called in the order layerSort left the list in.
		var iter = vUpdateContain.enumerator;
		while (iter.MoveNext())
		{
			iter.Current.onUpdateFromLayer();
		}
	}

	public virtual void layerLateUpdate()
	{
		var iter = vUpdateContain.enumerator;
		while (iter.MoveNext())
		{
			iter.Current.onLateUpdateFromLayer();
		}
	}

	private void pushUpdate(Entity _Object)
	{
		if (null == _Object) return;

		ILayerProcess pUpdate = _Object as ILayerProcess;
		// Only entities that implement ILayerProcess receive updates.
		if (null == pUpdate) return;

		vUpdateContain.push(pUpdate);
	}

	private void removeUpdate(Entity _Object)
	{
		if (null == _Object) return;

		ILayerProcess pUpdate = _Object as ILayerProcess;
		if (null == pUpdate) return;

		vUpdateContain.remove(pUpdate);
	}

	// 생성
	public virtual void push(Entity _Object)
	{
		if (null == _Object)
		{
			return;
		}

		if (null != vEntityContain)
		{
			// 레이어에 붙여준다.
			if(null == _Object.transform.parent)
			{
				// Only unparented entities are attached here: locked ones through
				// lockedTransformFromParent, others directly. Their z is then set to 0; an entity
				// with a parent keeps it.
				if(_Object.p_isLockTransform)
				{
					global::sFunction.lockedTransformFromParent(vLayer.transform, _Object.transform);
				}
				else
				{
					_Object.transform.parent = vLayer.transform;
				}

				_Object.transform.localPosition = global::sFunction.toVector3(_Object.transform.localPosition, 0);
			}

			// 레이어 사용?
			if (_Object.useLayer)
			{
				// Entities with useLayer false are parented but never updated, stored or told
				// enterLayer; a repeated identity is not stored twice in the map.
				pushUpdate(_Object);

				if (false == vEntityContain.isExist(_Object.identity))
				{
					vEntityContain.push(_Object.identity, _Object);
				}

				_Object.enterLayer();
			}
		}

		// layer 내 면(panel) 렌더링 순서 조정
		layerSort();
	}

	// 퇴장
	public virtual void remove(Entity _Object)
	{
		// Leaves the update list first in every case.
		removeUpdate(_Object);

		if(null == _Object.transform.parent)
		{
			// An unparented entity is only dropped from the map, without outLayer.
			if (null != vEntityContain)
			{
				vEntityContain.remove(_Object.identity);
			}
			return;
		}

		if (false == _Object.useLayer)
		{
			_Object.outLayer();

			if (null != vEntityContain)
			{
				vEntityContain.remove(_Object.identity);
			}
		}
		else
		{
			// 최상위 부모와 _Object가 부자관계가 아닐 경우.
			if(!_Object.transform.parent.Equals(vLayer.transform))
			{
				// An entity that is not a direct child of the layer object gets outLayer and
				// leaves the map, but its GameObject stays.
				_Object.outLayer();

				if (null != vEntityContain)
				{
					vEntityContain.remove(_Object.identity);
				}
			}
			else
			{
				// 레이어 연결 해제.
				if (null != vEntityContain)
				{
					// 레이어 내 객체 삭제
					_Object.transform.parent = null;
					_Object.outLayer();
					_Object.Dispose();
					vEntityContain.remove(_Object.identity);
					UnityEngine.Object.Destroy(_Object.gameObject);
				}
			}
		}

		// layer 내 면(panel) 렌더링 순서 조정
		layerSort();
	}

	// layer 내 면(panel) 렌더링 순서 조정
	protected virtual void layerSort()
	{
		// Keeps update order grouped by entity type, then identity.
		vUpdateContain.sort(vLayerProcessSort);
	}

	// 비어있는가?
	public bool isEmpty()
	{
		// Counts only the map, so entities pushed with useLayer false do not count.
		return vEntityContain.count == 0;
	}

	// 전체 제거
	public void clear()
	{
		// Disposes and destroys every mapped entity without calling outLayer, then empties both
		// containers.
		var iter = vEntityContain.enumerator;
		while (iter.MoveNext())
		{
			iter.Current.Value.Dispose();
			UnityEngine.Object.Destroy(iter.Current.Value.gameObject);
		}

		vEntityContain.allRemove();
		vUpdateContain.allRemove();
	}

	IEnumerator destroyObject(GameObject _obj)
	{
		// Waits one frame before destroying the object.
		yield return 0;
		UnityEngine.Object.Destroy(_obj.gameObject);
	}

	public virtual void getEntityList(define.EntityType _type, ref rennotia.Vector<Entity> _list)
	{
		var iter = vEntityContain.enumerator;
		while (iter.MoveNext())
		{
			Entity value = iter.Current.Value;

			if(_type == value.p_Type)
			{
				// Appends to the caller's list without clearing it first.
				_list.push(value);
			}
		}
	}

	public virtual void getEntityListTemplete<T>(define.EntityType _type, ref rennotia.Vector<T> _list) where T : Entity
	{
		var iter = vEntityContain.enumerator;
		while (iter.MoveNext())
		{
			T value = iter.Current.Value as T;

			// Entities that are not a T are skipped.
			if (null == value)
			{
				continue;
			}

			if (_type == value.p_Type)
			{
				_list.push(value);
			}
		}
	}

	public virtual void getEntityList(ref rennotia.Vector<Entity> _list)
	{
		var iter = vEntityContain.enumerator;
		while (iter.MoveNext())
		{
			Entity value = iter.Current.Value;

			_list.push(value);
		}
	}
}
