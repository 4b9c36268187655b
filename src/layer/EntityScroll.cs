/*
 * Virtualizes an NGUI scroll view so that only lines near the view hold slot objects, which are
 * recycled from a pool as the view moves. Start runs the onSettingScroll coroutine. Over several
 * frames it fits the panel to the screen, creates two empty spacer widgets, lets subclasses load
 * slots and sizes the spacers. Until it finishes, vIsStartUpdate blocks per-frame work. Each layer
 * update, updateScroll turns the clip offset into a half-open range of lines, moves slots between
 * the pool vItemContain and the ordered visible list vViewItemContain, resizes the spacers and
 * re-lays the slots in recompile.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EntityScroll : Entity
{
	/// <summary>
	/// Grid the visible slots are parented under; its cell width and height give the size of one
	/// line.
	/// </summary>
	public UIGrid vUIGrid = null;
	/// <summary>
	/// Spacer widgets before and after the visible slots: the first is vStartLine lines long, the
	/// last vMaxLine minus vEndLine. Together they keep the scrollable bounds as large as if every
	/// line existed.
	/// </summary>
	public UIWidget vGridStartFiction = null;
	public UIWidget vGridEndFiction = null;
	/// <summary>
	/// Invoked when any slot is clicked, with that slot written into its first parameter;
	/// OnClickSlot needs it set and holding at least one parameter.
	/// </summary>
	public EventDelegate vDelegate = null;

	protected UIScrollView vUIScroll = null;
	protected UIPanel vPanel = null;
	/// <summary>
	/// Clip rectangle as x, y, width, height; z and w are the visible extent that every line
	/// calculation divides by the cell size.
	/// </summary>
	protected Vector4 vPanelRange = Vector4.zero;
	protected Vector2 vPanelOffset = Vector2.zero;

	/// <summary>
	/// Total number of lines: int.MaxValue until set through p_MaxLine, and the upper cap on the
	/// visible end line.
	/// </summary>
	private int vMaxLine = int.MaxValue;
	// 표시 가능한 인원수
	private int vMinLine = 0;
	// 시작라인
	private int	vStartLine = 0;
	// 끝라인
	private int vEndLine = 0;
	// 간격
	protected float vItemWidth = 0.0f;
	protected float vItemHeight = 0.0f;
	// 리컴파일을 위한 대기 컨테이너
	BetterList<Transform> vRecompile = new BetterList<Transform>();

	/// <summary>
	/// vIsSettingUpdate keeps Start from launching the setup coroutine twice; vIsStartUpdate stays
	/// false until setup has finished and gates updateScroll and onReload.
	/// </summary>
	protected bool vIsSettingUpdate = false;
	protected bool	vIsStartUpdate = false;

	// 전체 컨테이너
	private rennotia.Vector<EntityScrollSlot> vItemContain = new rennotia.Vector<EntityScrollSlot>();
	// 표시 컨테이너
	private rennotia.Vector<EntityScrollSlot> vViewItemContain = new rennotia.Vector<EntityScrollSlot>();

	public override void Start()
	{	
		if (false == vIsSettingUpdate)
		{
			StartCoroutine(onSettingScroll());
		}
	}

	public override void onUpdateFromLayer()
	{
		// Slots enter and leave first, so the loop below only updates slots that are in view this
		// frame.
		updateScroll();
		// 표시중인 슬롯 업데이트
		for (int i = 0; i < vViewItemContain.count; ++i)
		{
			EntityScrollSlot obj = vViewItemContain.get(i);

			if(null != obj)
			{
				obj.onUpdateFromLayer();
			}
		}
	}

	public override void onLateUpdateFromLayer()
	{
		for (int i = 0; i < vViewItemContain.count; ++i)
		{
			EntityScrollSlot obj = vViewItemContain.get(i);
			
			if (null != obj)
			{
				obj.onLateUpdateFromLayer();
			}
		}
	}

	public override void init()
	{	
		pushGameData();

        // add Layer
        setLayer();
        // The layer push is wrapped in an event action and handed to EventActionMgr instead of
        // being called here.
        EventActionMgr.eventPush(EventAction.createWithOne<Entity>(SingletonObject<LayerMgr>.instance.push, this));

		// 스크롤 세팅
		vUIScroll = gameObject.GetComponent<UIScrollView>();
		vPanel = gameObject.GetComponent<UIPanel>();

		if(null != vUIScroll)
		{
			vUIScroll.dragEffect = UIScrollView.DragEffect.None;
		}
		
		if(null != vPanel)
		{
			vPanel.softBorderPadding = false;
			// The initial clip range and offset are kept; onResizeFromScreen later shrinks the
			// range and onGridSetting re-reads both.
			vPanelRange = vPanel.clipRange;
			vPanelOffset = vPanel.clipOffset;
		}

		// 그리드 설정
		if (null != vUIGrid)
		{
			vItemWidth = vUIGrid.cellWidth;
			vItemHeight = vUIGrid.cellHeight;
		}

		vStartLine = 0;
		vEndLine = 0;
	}

	public override void destroy()
	{
		base.destroy();

		clear();

		vUIGrid = null;
		vDelegate = null;
		vUIScroll = null;
		vPanel = null;
		vPanelRange = Vector4.zero;
		vPanelOffset = Vector2.zero;
		// vMaxLine falls to 0 here, not back to int.MaxValue.
		vMaxLine = 0;
		vItemWidth = 0.0f;
		vItemHeight = 0.0f;
		vMinLine = 0;
		vStartLine = 0;
		vEndLine = 0;

        SingletonObject<LayerMgr>.instance.removeNow(this);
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
	}
	
	public override void outLayer()
	{
        base.outLayer();

        // Leaving the layer destroys every pooled and visible slot.
        clear();
	}

	// 리로드 타이밍
	public int p_MaxLine
	{
		get { return vMaxLine; }
		set
		{
			// The spacers are rebuilt only when the count changes, but onReload runs on every set.
			// Assigning the same value still empties the visible list for the next update to
			// refill.
			int oldMaxLine = vMaxLine;

			vMaxLine = value;
			if(oldMaxLine != value)
			{
				vMaxLine = value;
				onGridFaceSetting();
			}

			onReload();
		}
	}

	// 스크롤셋팅 코루틴
	protected IEnumerator onSettingScroll()
	{
		// Set before the first yield, so a second Start call does not begin another run.
		vIsSettingUpdate = true;

		// One frame passes before each setup step.
		yield return null;
        // 스크롤 셋팅
        onResizeFromScreen();

		// 그리드 세팅
		yield return null;
		onGridSetting();

		// 아이템 로드
		yield return null;
		// Subclasses fill the pool here; the spacers are sized only afterwards, from the current
		// vMaxLine.
		onLoadEmptyItem();
		onGridFaceSetting();

		// 아이템 그리드 리로드타이밍
		vUIScroll.InvalidateBounds();
		vUIScroll.ResetPosition();
		vUIGrid.repositionNow = true;

		yield return null;
		// From the next frame on, updateScroll and onReload do their work.
		vIsStartUpdate = true;
	}

	// 	오프셋
	public Vector2 vCurrentPanelOffset
	{
		// Reads the live offset from vPanel on each access, so vPanel must be set.
		get { return vPanel.clipOffset; }
	}

	protected EventDelegate getSlotDelegate()
	{
		// Targets OnClickSlot on this object by method name, so renaming that method breaks slot
		// clicks; each slot entering view gets a new delegate.
		return new EventDelegate(this, "OnClickSlot");
	}

	// 스크롤 슬롯에 설정해줄 델리게이트
	public virtual void OnClickSlot(Entity _Slot)
	{
		// A slot's own OnClick runs the delegate from getSlotDelegate, which lands here and is
		// forwarded to vDelegate with the slot as its argument.
		if (true == vDelegate.isEnabled)
		{
			vDelegate.parameters[0].obj = _Slot;
			vDelegate.Execute();
		}
	}
	
	// 쌓을수 있는 객체인가 확인
	protected virtual bool allowed(GameObject _Obj)
	{
		if (null == _Obj)
		{
			return false;
		}

		// Only objects carrying an EntityScrollSlot pass; overrides can narrow this further.
		if (null == _Obj.GetComponent<EntityScrollSlot>())
		{
			return false;
		}

		return true;
	}

	// 해상도에 맞게 크기를 조절해준다.
	public virtual void onResizeFromScreen()
	{
		// Compares the screen's corner points with the panel's world corners at index 0 and 2,
		// opposite corners. It sums how far the panel's edges reach past the screen on each axis.
		Camera cam = SingletonObject<LayerMgr>.instance.p_UICamera;

		// 월드 좌표계.
		Vector3[] pScreenConner = global::sFunction.getBoundConner(cam);
		Vector3[] scrollConner = vPanel.worldCorners;

		// 스크린 영역에 스크롤 영역을 덮는다.(위치만)
		Vector3 beginXYResize = pScreenConner[0] - scrollConner[0];
		Vector3 endXYResize = pScreenConner[2] - scrollConner[2];

		float addResizeX = 0.0f;
		float addResizeY = 0.0f;

		// Example: begin.x = 1 adds 1 and end.x = -2 adds 2, so addResizeX is 3; differences of
		// the other sign add nothing.
		addResizeX += (beginXYResize.x > 0) ? Mathf.Abs(beginXYResize.x) : 0.0f;
		addResizeX += (endXYResize.x < 0) ? Mathf.Abs(endXYResize.x) : 0.0f;

		addResizeY += (beginXYResize.y > 0) ? Mathf.Abs(beginXYResize.y) : 0.0f;
		addResizeY += (endXYResize.y < 0) ? Mathf.Abs(endXYResize.y) : 0.0f;

		// 컨테이너 위치조절
		Vector3 containPos = transform.position;
		// The container moves by half the overshoot, -1.5 on x in the example above. The same
		// overshoot, converted to local space, then shrinks the panel's width and height.
		containPos.x = containPos.x - (addResizeX * 0.5f);
		containPos.y = containPos.y + (addResizeY * 0.5f);
		transform.position = containPos;

		// 범위 크기조절
		beginXYResize.x = addResizeX;
		beginXYResize.y = addResizeY;
		endXYResize = transform.InverseTransformVector(beginXYResize);

		// 스크롤 패널영역 축소
		vPanel.SetRect(
			vPanelRange.x,
			vPanelRange.y,
			vPanelRange.z - endXYResize.x,
			vPanelRange.w - endXYResize.y
		);

		// The shrunken range is stored so that all later line counts use it.
		vPanelRange = vPanel.clipRange;
	}

	// 그리드 세팅
	public virtual void onGridSetting()
	{
		// Range, offset and cell size are read again because onResizeFromScreen may have changed
		// the panel.
		if (null != vPanel)
		{
			vPanelRange = vPanel.clipRange;
			vPanelOffset = vPanel.clipOffset;
		}

		if (null != vUIGrid)
		{
			vItemWidth = vUIGrid.cellWidth;
			vItemHeight = vUIGrid.cellHeight;
		}

		// Each call creates a new pair of spacer objects. They are parented to this object, not
		// the grid, so the grid does not lay them out as slots.
		vGridStartFiction = new GameObject().AddComponent<UIWidget>();
		vGridEndFiction = new GameObject().AddComponent<UIWidget>();

		vGridStartFiction.gameObject.name = "GridStartFiction";
		vGridEndFiction.gameObject.name = "GridEndFiction";

		vGridStartFiction.width = 0;
		vGridStartFiction.height = 0;

		vGridEndFiction.width = 0;
		vGridEndFiction.height = 0;

		global::sFunction.lockedTransformFromParent(
			this.transform,
			vGridStartFiction.transform
		);

		global::sFunction.lockedTransformFromParent(
			this.transform,
			vGridEndFiction.transform
		);

		global::sFunction.initTansform(vGridStartFiction.transform);
		global::sFunction.initTansform(vGridEndFiction.transform);
	}

	// 그리드 방향설정
	public virtual void onGridFaceSetting()
	{
		// Only Horizontal and Vertical are handled; with any other movement the spacers are left
		// as they are.
		if(UIScrollView.Movement.Horizontal == vUIScroll.movement)
		{
			onGridLandScape();
		}
		else if(UIScrollView.Movement.Vertical == vUIScroll.movement)
		{
			onGridPortable();
		}
	}

	// 그리드 설정
	public virtual void onGridLandScape()
	{
		Vector2 gridSize = new Vector2(vPanelRange.z, vPanelRange.w);

		// 그리드 피봇 좌표 변경(시작좌표가 기준)
		if (null != vUIGrid)
		{
			vUIGrid.pivot = UIWidget.Pivot.Left;
		}

		// 시작, 끝 펙션 사이즈 조절
		if (null != vGridStartFiction)
		{
			vGridStartFiction.pivot = UIWidget.Pivot.Left;

			// 기준 조절
			Vector3 pos = vUIGrid.transform.localPosition;
			// Half a cell left of the grid origin. The int cast binds to vItemWidth alone, so a
			// width of 101.6 gives 101 * 0.5 = 50.5.
			pos.x = pos.x - (int)vItemWidth * 0.5f;
			vGridStartFiction.transform.localPosition = pos;

			// 피봇 재설정
			vGridStartFiction.pivot = UIWidget.Pivot.Left;

			vGridStartFiction.width = 0;
			vGridStartFiction.height = (int)vItemHeight;
		}

		if (null != vGridEndFiction)
		{
			vGridEndFiction.pivot = UIWidget.Pivot.Left;

			// 기준 조절
			Vector3 pos = vUIGrid.transform.localPosition;
			pos.x = pos.x - (int)vItemWidth * 0.5f;
			vGridEndFiction.transform.localPosition = pos;

			// 피봇 재설정
			vGridEndFiction.pivot = UIWidget.Pivot.Left;

			// Before any line is shown, the end spacer spans all vMaxLine lines, e.g. 20 lines of
			// 100 give 2000, so the bounds already cover the whole content.
			vGridEndFiction.width = (int)vItemWidth * vMaxLine;
			vGridEndFiction.height = (int)vItemHeight;

			// Its pivot is switched to Right afterwards; onEndFiction only changes its size from
			// here on.
			vGridEndFiction.pivot = UIWidget.Pivot.Right;
		}
	}

	// 세로
	public virtual void onGridPortable()
	{
		Vector2 gridSize = new Vector2(vPanelRange.z, vPanelRange.w);

		// 그리드 피봇 좌표 변경(시작좌표가 기준)
		if (null != vUIGrid)
		{
			vUIGrid.pivot = UIWidget.Pivot.Top;
		}

		// 시작, 끝 펙션 사이즈 조절
		if (null != vGridStartFiction)
		{
			vGridStartFiction.pivot = UIWidget.Pivot.Top;

			// 기준 조절
			Vector3 pos = vUIGrid.transform.localPosition;
			// Half a cell above the grid origin, the vertical counterpart of the horizontal
			// layout.
			pos.y = pos.y + (int)vItemHeight * 0.5f;
			vGridStartFiction.transform.localPosition = pos;
			
			// 피봇 재설정
			vGridStartFiction.pivot = UIWidget.Pivot.Top;

			vGridStartFiction.width = (int)vItemWidth;
			vGridStartFiction.height = 0;
		}

		if (null != vGridEndFiction)
		{
			vGridEndFiction.pivot = UIWidget.Pivot.Top;

			// 기준 조절
			Vector3 pos = vUIGrid.transform.localPosition;
			pos.y = pos.y + (int)vItemHeight * 0.5f;
			vGridEndFiction.transform.localPosition = pos;

			// 피봇 재설정
			vGridEndFiction.pivot = UIWidget.Pivot.Top;

			vGridEndFiction.width = (int)vItemWidth;
			// Spans all vMaxLine lines vertically before any line is shown, and its pivot then
			// moves to Bottom.
			vGridEndFiction.height = (int)vItemHeight * vMaxLine;

			vGridEndFiction.pivot = UIWidget.Pivot.Bottom;
		}
	}

	// 시작펙션 갱신
	public void onStartFiction()
	{
		if(null != vGridStartFiction)
		{
			if (UIScrollView.Movement.Horizontal == vUIScroll.movement)
			{
				vGridStartFiction.width = (int)vItemWidth * vStartLine;
				vGridStartFiction.height = (int)vItemHeight;
			}
			else if (UIScrollView.Movement.Vertical == vUIScroll.movement)
			{
				vGridStartFiction.width = (int)vItemWidth;
				vGridStartFiction.height = (int)vItemHeight * vStartLine;
			}
		}
	}

	// 끝펙션 갱신
	public void onEndFiction()
	{
		if (null != vGridEndFiction)
		{
			if (UIScrollView.Movement.Horizontal == vUIScroll.movement)
			{
				// Stands in for the lines from vEndLine up to vMaxLine, e.g. 20 - 7 = 13 lines.
				vGridEndFiction.width = (int)vItemWidth * (vMaxLine - vEndLine);
				vGridEndFiction.height = (int)vItemHeight;
			}
			else if (UIScrollView.Movement.Vertical == vUIScroll.movement)
			{
				vGridEndFiction.width = (int)vItemWidth;
				vGridEndFiction.height = (int)vItemHeight * (vMaxLine - vEndLine);
			}
		}
	}

	// 아이템 entity에 넣기
	public void pushSlot(GameObject _Obj)
	{
		// 슬롯 컴포넌트가 있는가?
		if (false == allowed(_Obj))
		{
			return;
		}

		// 전부 같은 크기.
		_Obj.transform.localScale = Vector3.one;

		// 그리드에 부착
		global::sFunction.lockedTransformFromParent(
			vUIGrid.transform,
			_Obj.transform
		);
	}

	// 기존 슬롯의 삭제, 리컨
	public void allRemoveSlot()
	{
		if (null == vUIGrid)
		{
			return;
		}

		// Removes every child of the grid; recompile then re-parents the slots still in the
		// visible list.
		global::sFunction.allRemoveChild(vUIGrid.transform);
		recompile();
	}

	// 리컴파일
	public void recompile()
	{
		// The list is cleared and reused on each call, and it collects the visible slots in line
		// order starting at vStartLine.
		vRecompile.Clear();
		BetterList<Transform> pNewTrans = vRecompile;

		for (int i = 0; i < vViewItemContain.count; ++i)
		{
			EntityScrollSlot pItem = vViewItemContain[i];

			// 초기화
			global::sFunction.initTansform(pItem.transform);

			// 재등록
			pNewTrans.Add(pItem.transform);
			// Every visible slot is reset, re-parented in visible-list order and activated, since
			// slots come out of the pool inactive.
			global::sFunction.lockedTransformFromParent(vUIGrid.transform, pItem.transform);

			if (false == pItem.gameObject.activeSelf)
			{
				pItem.gameObject.SetActive(true);
			}
		}

		if(null != vUIGrid)
		{
			// 리서치 좌표
			vUIGrid.ResetPosition(vStartLine, pNewTrans);

			// 컨테이너 새로고침
			global::sFunction.changedPanelFromWidget(vUIGrid.gameObject, true);
		}

		if(null != vPanel)
		{
			// 새로고침
			vPanel.Refresh();
		}
	}

	public virtual void onReset()
	{
		if (null != vUIScroll)
		{
			vUIScroll.ResetPosition();
		}

		if (null != vUIGrid)
		{
			vUIGrid.repositionNow = true;
		}
	}

	// 리로드 ( 아이템 수량 추가)
	public virtual void onReload()
	{
		// 업데이트가 한번더 이루어지지 않았다면 재계산을 하지 않음.
		if(false == vIsStartUpdate)
		{
			return;
		}

		Vector2 gridSize = new Vector2(vPanelRange.z, vPanelRange.w);
		float viewRangeStart = 0.0f;
		float vViewRangeMax = 0.0f;

		// When the total is below vMinLine, the number of lines the view fits, the view is put
		// back at its start.
		if (UIScrollView.Movement.Horizontal == vUIScroll.movement)
		{
			viewRangeStart = gridSize.x - vCurrentPanelOffset.x;
			vViewRangeMax = vItemWidth * vMaxLine;

			if (vMinLine <= vMaxLine)
			{
				// 내려갔을때 스크롤이 위로 튀는 부분 제한
				if (vMaxLine < vEndLine)
				{
					vUIScroll.MoveRelative(
						Vector3.left * ((vMaxLine - vEndLine) * vItemWidth)
					);
				}
			}
			else
			{
				// 전체크기 최소치보다 낮다면 리셋
				if( null != vUIScroll)
				{
					vUIScroll.ResetPosition();
				}
			}
		}
		else if (UIScrollView.Movement.Vertical == vUIScroll.movement)
		{
			viewRangeStart = gridSize.y - vCurrentPanelOffset.y;
			vViewRangeMax = vItemHeight * vMaxLine;

			if (vMinLine <= vMaxLine)
			{
				// 내려갔을때 스크롤이 위로 튀는 부분 제한
				if (vMaxLine < vEndLine)
				{
					vUIScroll.MoveRelative(
						Vector3.up * ((vMaxLine - vEndLine) * vItemHeight)
					);
				}
			}
			else
			{
				// 전체크기 최소치보다 낮다면 리셋
				vUIScroll.ResetPosition();
			}
		}

		// 전부 Pop
		int index = 0;
		// Each visible slot passes through outItem with its line number, vStartLine plus its
		// position, and goes back to the pool. frontPop yields null once the list is empty.
		EntityScrollSlot itemValue = vViewItemContain.frontPop();
		while (null != itemValue)
		{
			outItem(vStartLine + index, itemValue);
			pushItem(itemValue);

			itemValue = vViewItemContain.frontPop();
			++index;
		}

		// 초기화
		vStartLine = 0;
		// With both at 0, the next updateScroll enters every line in view again through enterBack.
		vEndLine = 0;
	}

	// 전체 삭제
	public void clear()
	{
		// Both the pool and the visible list are destroyed, skipping null entries, and then both
		// are emptied.
		for (int i = 0; i < vItemContain.count; ++i)
		{
			EntityScrollSlot pItem = vItemContain[i];
			if (null == pItem)
			{
				continue;
			}
			UnityEngine.Object.Destroy(
				pItem.gameObject
			);
		}

		for (int i = 0; i < vViewItemContain.count; ++i)
		{
			EntityScrollSlot pItem = vViewItemContain[i];
			if (null == pItem)
			{
				continue;
			}
			UnityEngine.Object.Destroy(
				pItem.gameObject
			);
		}

		vViewItemContain.allRemove();
		vItemContain.allRemove();
	}
	
	// 푸시 슬롯
	protected void pushItem(EntityScrollSlot _item)
	{
		// A pooled slot is detached from the grid and deactivated, so it is neither laid out nor
		// drawn while it waits in vItemContain.
		global::sFunction.lockedTransformFromParent(null, _item.transform);
		_item.gameObject.SetActive(false);
		vItemContain.push(_item);
	}
	
	// 시작으로 진입
	private void enterFront(int _index)
	{
		// Takes the first pooled slot and puts it at the head of the visible list, which keeps the
		// list in line order; with an empty pool nothing enters.
		EntityScrollSlot pItem = vItemContain.frontPop();
		if(null == pItem)
		{
			return;
		}

		vViewItemContain.push(0, pItem);

		EntityScrollSlot slot = pItem;
		if (null != slot)
		{
			slot.p_Index = _index;
			// The line index and a fresh click delegate are set before enterItem runs.
			slot.p_Delegate = getSlotDelegate();
		}

		enterItem(_index, pItem);
	}
	
	// 끝으로 진입
	private void enterBack(int _index)
	{
		// Like enterFront, but appends to the tail for a line entering past the current end.
		EntityScrollSlot pItem = vItemContain.frontPop();
		if (null == pItem)
		{
			return;
		}

		vViewItemContain.push(pItem);

		EntityScrollSlot pItemScroll = pItem.GetComponent<EntityScrollSlot>();
		if (null != pItemScroll)
		{
			pItemScroll.p_Index = _index;
			pItemScroll.p_Delegate = getSlotDelegate();
		}

		enterItem(_index, pItem);
	}
	
	// 시작으로 퇴장
	private void outFront(int _index)
	{
		// Removes the head slot, the lowest line, reports it through outItem and returns it to the
		// pool.
		EntityScrollSlot pItem = vViewItemContain.frontPop();
		if (null == pItem)
		{
			return;
		}

		outItem(_index, pItem);
		pushItem(pItem);
	}
	
	// 끝으로 퇴장
	private void outBack(int _index)
	{
		// backPop takes the highest visible line.
		EntityScrollSlot pItem = vViewItemContain.backPop();
		if (null == pItem)
		{
			return;
		}

		outItem(_index, pItem);
		pushItem(pItem);
	}

	protected virtual void updateScroll()
	{
		// Nothing runs until setup finishes; movement other than Horizontal or Vertical is
		// ignored.
		if(false == vIsStartUpdate)
		{
			return;
		}

		if(null != vUIScroll)
		{
			switch(vUIScroll.movement)
			{
				case UIScrollView.Movement.Horizontal:
					updateHorizontalScroll();
					break;

				case UIScrollView.Movement.Vertical:
					updateVerticalScroll();
					break;
			}
		}
	}
		
	// 좌우 스크롤 갱신
	protected virtual void updateHorizontalScroll()
	{
		// 영역
		Vector2 gridSize = new Vector2(vPanelRange.z, vPanelRange.w);

		// 보이는 영역의 범위 값
		float viewRangeEnd = gridSize.x + vCurrentPanelOffset.x;
		float viewRangeStart = viewRangeEnd - gridSize.x;

		// 보여질 최소 아이템 수
		vMinLine = (int)gridSize.x / (int)vItemWidth + 1;
		// 보이는 시작 인덱스
		int viewStartLine = (int)viewRangeStart / (int)vItemWidth - 1;
		// 보이는 끝 인덱스
		int viewEndLine = (int)viewRangeEnd / (int)vItemWidth + 1;

		// The start is padded one line before the view and the end one line after. The end is then
		// raised to at least vMinLine and capped at vMaxLine.
		if (0 > viewStartLine)			viewStartLine = 0;
		if (viewEndLine < vMinLine)	viewEndLine = vMinLine;
		if(viewEndLine > vMaxLine)
		{
			viewEndLine = vMaxLine;
		}

		int DirtyStart = viewStartLine - vStartLine;
		int DirtyEnd = viewEndLine - vEndLine;
		bool isUpdate = false;

		if (0 != DirtyStart)
		{
			// addPm is +1 or -1, and the loop moves one line per step, so a jump of many lines
			// moves that many slots.
			int addPm = DirtyStart / Mathf.Abs(DirtyStart);
			
			do
			{
				if (0 < addPm)			outFront(viewStartLine - DirtyStart);
				else						enterFront((viewStartLine - DirtyStart) - 1);

				DirtyStart -= addPm;
			} while (0 != DirtyStart);

			isUpdate = true;
		}

		if (0 != DirtyEnd)
		{
			int addPm = DirtyEnd / Mathf.Abs(DirtyEnd);

			do
			{
				int curMinLine = viewEndLine - DirtyEnd;
				if(0 <= curMinLine - viewStartLine)
				{
					if (0 < addPm)		enterBack(viewEndLine - DirtyEnd);
					else					outBack((viewEndLine - DirtyEnd) - 1);
				}

				DirtyEnd -= addPm;
			} while (0 != DirtyEnd);

			isUpdate = true;
		}

		// Spacers and layout are redone only when some slot moved.
		vStartLine = viewStartLine;
		vEndLine = viewEndLine;

		// 갱신
		if (isUpdate)
		{
			onStartFiction();
			onEndFiction();
			recompile();
		}
	}

	// 상하 스크롤 갱신
	protected virtual void updateVerticalScroll()
	{
		Vector2 gridSize = new Vector2(vPanelRange.z, vPanelRange.w);

		// 보이는 영역의 범위 값
		float viewRangeEnd = gridSize.y - vCurrentPanelOffset.y;
		float viewRangeStart = viewRangeEnd - gridSize.y;

		// 보여질 최소 아이템 수
		vMinLine = (int)gridSize.y / (int)vItemHeight + 1;
		// 보이는 시작 인덱스
		int viewStartLine = (int)viewRangeStart / (int)vItemHeight - 1;
		// 보이는 끝 인덱스
		int viewEndLine = (int)viewRangeEnd / (int)vItemHeight + 1;

		if (0 > viewStartLine) viewStartLine = 0;
		if (viewEndLine < vMinLine) viewEndLine = vMinLine;
		if (viewEndLine > vMaxLine)
		{
			viewEndLine = vMaxLine;
		}

		int DirtyStart = viewStartLine - vStartLine;
		int DirtyEnd = viewEndLine - vEndLine;
		bool isUpdate = false;

		if (0 != DirtyStart)
		{
			int addPm = DirtyStart / Mathf.Abs(DirtyStart);

			do
			{
				if (0 < addPm)			outFront(viewStartLine - DirtyStart);
				else						enterFront((viewStartLine - DirtyStart) - 1);

				DirtyStart -= addPm;
			} while (0 != DirtyStart);

			isUpdate = true;
		}

		if (0 != DirtyEnd)
		{
			int addPm = DirtyEnd / Mathf.Abs(DirtyEnd);

			do
			{
				int curMinLine = viewEndLine - DirtyEnd;
				if (0 <= curMinLine - viewStartLine	)
				{
					if (0 < addPm)		enterBack(viewEndLine - DirtyEnd);
					else					outBack((viewEndLine - DirtyEnd) - 1);
				}

				DirtyEnd -= addPm;
			} while (0 != DirtyEnd);

			isUpdate = true;
		}

		vStartLine = viewStartLine;
		vEndLine = viewEndLine;

		// 갱신
		if (isUpdate)
		{
			onStartFiction();
			onEndFiction();
			recompile();
		}
	}

	// 아이템이 생성될때 
	protected virtual void enterItem(int _index, EntityScrollSlot _item)
	{
	}

	// 아이템이 삭제될때
	protected virtual void outItem(int _index, EntityScrollSlot _item)
	{
	}
	
	// 빈 아이템 로드
	protected virtual void onLoadEmptyItem()
	{
	}
}
