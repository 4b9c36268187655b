/*
 * A pooled row of an EntityScroll that keeps the line index and click delegate the scroll assigns
 * on entry. On click it passes itself as the delegate's first parameter. On entering a layer it
 * rebuilds its enclosing panel's draw calls.
 */
using UnityEngine;

public class EntityScrollSlot : Entity
{

	private UIPanel vPanel = null;

	private int vIndex = 0;
	[SerializeField]
	private EventDelegate vDelegate = null;

	public override void onUpdateFromLayer()
	{
	}

	public override void onLateUpdateFromLayer()
	{
	}
	
	public override void init()
	{
		pushGameData();
		// add Layer
		setLayer();
	}

	public override void pushGameData()
	{
		base.pushGameData();
	}
	
	public override void removeGameData()
	{
		base.removeGameData();
	}
	
	public override void enterLayer()
	{
		base.enterLayer();

		vPanel = UIPanel.Find(this.transform);

		if (null != vPanel)
		{
			vPanel.RebuildAllDrawCalls();
		}
	}
	
	public override void outLayer()
	{
		base.outLayer();

		vPanel = null;
	}

	// 슬롯 인덱스
	public int p_Index
	{
		get { return vIndex; }
		set { vIndex = value; }
	}

	// 딜리게이트
	public EventDelegate p_Delegate
	{
		get { return vDelegate; }
		set { vDelegate = value; }
	}

	public override void OnClick()
	{
		// Needs a delegate with at least one parameter, as getSlotDelegate sets.
		if(true == vDelegate.isEnabled)
		{
			vDelegate.parameters[0].obj = this;
			vDelegate.Execute();
		}
	}

	public virtual void clear()
	{
	}
}
