/*
 * Grid A* path search. A manager expands cells from a start index toward a destination index. It
 * keeps open and closed cells twice: in nested y-then-x maps for lookup, and in lists for cost
 * ordering. Each cell records its parent, a travelled cost g and a destination estimate h, and
 * their sum orders the open list. runPathFinder sorts the open list, takes its cheapest cell,
 * opens that cell's passable neighbours and closes it, stopping at the destination or when no open
 * cell remains. The 4- and 8-neighbour managers differ only in which neighbours they visit, and
 * passability comes from compareCell.
 */
using System.Collections;					
using System.Collections.Generic;			
using UnityEngine;
using rennotia;
namespace astar
{
	/// <summary>
	/// Orders cells by g+h ascending, so after a sort the cheapest open cell sits at index 0, where
	/// runPathFinder reads it. The trailing return 0 is reached only when a cost is NaN, because
	/// then all three comparisons are false.
	/// </summary>
	public class IAstarCostSort : IComparer<AstarCell>
	{
		public int Compare( AstarCell a, AstarCell b )
		{
			if( a.cost == b.cost )
				return 0;
			else if( a.cost < b.cost )
				return -1;
			else if( a.cost > b.cost )
				return 1;
			return 0;
		}
	}
	
	/// <summary>
	/// Orders cells by h descending: a.h &lt; b.h returns 1, so the cell with the larger
	/// destination estimate comes first. For example, h values 15 and 30 sort as 30, 15.
	/// </summary>
	public class IAstarHSort : IComparer<AstarCell>
	{
		public int Compare( AstarCell a, AstarCell b )
		{
			if( a.h == b.h )
				return 0;
			else if( a.h < b.h )
				return 1;
			else if( a.h > b.h )
				return -1;
			return 0;
		}
	}
	
	/// <summary>
	/// One grid cell in the search, holding integer indices, a unique ID, costs g and h, and a
	/// parent link. Following parent from the cell stored in destCell back to a cell with a null
	/// parent gives the found path in reverse.
	/// </summary>
	public class AstarCell
	{
		/// <summary>
		/// Cost of one step along x and one step along y. Both are static, so changing them affects
		/// every cell in every manager. A diagonal step pays both, 10 by default, the same as two
		/// straight steps.
		/// </summary>
		public static float		gASATR_COST_X = 5.0f;
		public static float		gASATR_COST_Y = 5.0f;
		
		//--인덱스 X
		private int				vIndexX;
		//--인덱스 Y
		private int				vIndexY;
		//--각각의 셀들의 아이디 - 셀 등록시 카운트가 상승한다.
		private ulong			vCellID;
		//--출발지에서 부터의 이동경로
		private double			vG;
		//--도착 예상 거리
		private double			vH;
		//--부모
		private AstarCell		vParent;
		//--각각의 셀들의 아이디 - 셀 등록시 카운트가 상승한다.
		private static ulong	gID = 0;
		
		//-------------------------------------------------------------------------
		public AstarCell( int _IndexX, int _IndexY, AstarCell _Parent )
		{
			// gID is static and pre-incremented, so the first cell ever built gets ID 1 and IDs
			// keep rising across all managers. vCellContain is keyed on this ID.
			cellID = ++gID;
			indexX = _IndexX;
			indexY = _IndexY;
			parent = _Parent;
			// initCell is virtual, so here it runs the subclass override, which also clears the
			// neighbour links; the subclass constructors then call it again.
			initCell();
		}
		
		//--접근자.--------------------------------------
		public int indexX
		{
			get{ return vIndexX; }
			set{ vIndexX = value; }
		}
		
		public int indexY		
		{
			get{ return vIndexY; }
			set{ vIndexY = value; }
		}
		
		public ulong cellID
		{
			get{ return vCellID; }
			set{ vCellID = value; }
		}
		
		/// <summary>
		/// Total score used to order the open list. It is recomputed on every read, so it reflects
		/// any later change to g or h.
		/// </summary>
		public double cost
		{
			get{ return g+h; }	
		}
		
		/// <summary>
		/// Travelled cost from the start, assigned by makeCost when the cell is opened.
		/// </summary>
		public double g
		{
			get{ return vG; }
			set{ vG = value; }
		}
		
		public double h
		{
			get{ return vH; }
			set{ vH = value; }
		}
		
		/// <summary>
		/// Set at construction to the cell that opened this one. It is null only for the start cell
		/// and for substitution candidates.
		/// </summary>
		public AstarCell parent
		{
			get{ return vParent; }
			set{ vParent = value; }
		}
		
		//--------------------------------------------
		public virtual void initCell()
		{
			g = 0.0;
			h = 0.0;
		}
		//--------------------------------------------
		public virtual void destroyCell(){}
		//--비용채산
		public virtual void makeCost( int _StartX, int _StartY, int _DestX, int _DestY )
		{
			//--부모가 없으면 채산 하지 않는다.
			if( null == parent ) 
			{ 
				// A cell without a parent, such as the start cell, keeps both costs at 0, so its
				// total cost is 0 wherever the destination lies.
				g = 0.0f; 
				h = 0.0f; 
				return; 
			}
			
			// g adds this step's cost to the parent's g. For a parent at (2,3) with g 10 and this
			// cell at (3,4), g = 10 + 1*5 + 1*5 = 20. The cell is expected to be one neighbour
			// away, which is how openCell creates it.
			vG = parent.g + Mathf.Abs( parent.indexX-vIndexX ) * gASATR_COST_X + Mathf.Abs( parent.indexY-vIndexY )  * gASATR_COST_Y;
			// h is the x and y step distance to the destination, each weighted by its step cost;
			// only the destination arguments enter it. For this cell at (3,4) and a destination at
			// (6,4), h = 3*5 + 0*5 = 15, giving a total cost of 35.
			vH = Mathf.Abs( _DestX-vIndexX ) * gASATR_COST_X + Mathf.Abs( _DestY-vIndexY ) * gASATR_COST_Y;
		}
	}
	
	/// <summary>
	/// Cell with slots for its four orthogonal neighbours. initCell and destroyCell both clear the
	/// four links, so a new or destroyed cell has no neighbours attached.
	/// </summary>
	public class Astar4Cell : AstarCell
	{
		//--4방향셀중 왼쪽.
		protected Astar4Cell		vLeftCell;
		//--4방향셀중 위쪽.
		protected Astar4Cell		vUpCell;
		//--4방향셀중 오른쪽.
		protected Astar4Cell		vRightCell;
		//--4방향셀중 아래쪽.
		protected Astar4Cell		vDownCell;
		
		//-------------------------------------------------------------------------
		public Astar4Cell( int _IndexX, int _IndexY, AstarCell _Parent )
		:	base( _IndexX, _IndexY, _Parent )
		{
			// Repeats the clearing already done through the base constructor's virtual initCell
			// call, leaving g, h and all four links reset.
			initCell();
		}
		
		//--접근자.--------------------------------------
		//--4방향셀중 왼쪽.
		public Astar4Cell leftCell
		{
			get{ return vLeftCell; }
			set{ vLeftCell = value; }
		}
		//--4방향셀중 위쪽.
		public Astar4Cell upCell
		{
			get{ return vUpCell; }
			set{ vUpCell = value; }
		}
		//--4방향셀중 오른쪽.
		public Astar4Cell rightCell
		{
			get{ return vRightCell; }
			set{ vRightCell = value; }
		}
		//--4방향셀중 아래쪽.
		public Astar4Cell downCell
		{
			get{ return vDownCell; }
			set{ vDownCell = value; }
		}
		
		//--------------------------------------------
		public override void initCell()
		{
			base.initCell();
			vLeftCell = null;
			vUpCell = null;
			vRightCell = null;
			vDownCell = null;
		}
		//--------------------------------------------
		public override void destroyCell()
		{
			base.destroyCell();
			vLeftCell = null;
			vUpCell = null;
			vRightCell = null;
			vDownCell = null;
		}
	}
	
	/// <summary>
	/// Cell with slots for all eight surrounding neighbours. As in the four-way cell, init and
	/// destroy both null every link, and the base class alone holds the search costs.
	/// </summary>
	public class Astar8Cell : AstarCell
	{
		//--8방향셀중 왼쪽.
		protected Astar8Cell		vLeftCell;
		//--8방향셀중 왼쪽위.
		protected Astar8Cell		vLeftUpCell;
		//--8방향셀중 위쪽.
		protected Astar8Cell		vUpCell;
		//--8방향셀중 오른쪽위.
		protected Astar8Cell		vRightUpCell;
		//--8방향셀중 오른쪽.
		protected Astar8Cell		vRightCell;
		//--8방향셀중 오른쪽아래.
		protected Astar8Cell		vRightDownCell;
		//--8방향셀중 아래쪽.
		protected Astar8Cell		vDownCell;
		//--8방향셀중 왼쪽아래.
		protected Astar8Cell		vLeftDownCell;
		
		//-------------------------------------------------------------------------
		public Astar8Cell( int _IndexX, int _IndexY, AstarCell _Parent )
		:	base( _IndexX, _IndexY, _Parent )
		{
			initCell();
		}
		
		//--접근자.--------------------------------------
		//--8방향셀중 왼쪽.
		public Astar8Cell leftCell
		{
			get{ return vLeftCell; }
			set{ vLeftCell = value; }
		}
		//--8방향셀중 왼쪽위.
		public Astar8Cell leftUpCell
		{
			get{ return vLeftUpCell; }
			set{ vLeftUpCell = value; }
		}
		//--8방향셀중 위쪽.
		public Astar8Cell upCell
		{
			get{ return vUpCell; }
			set{ vUpCell = value; }
		}
		//--8방향셀중 오른쪽위.
		public Astar8Cell rightUpCell
		{
			get{ return vRightUpCell; }
			set{ vRightUpCell = value; }
		}
		//--8방향셀중 오른쪽.
		public Astar8Cell rightCell
		{
			get{ return vRightCell; }
			set{ vRightCell = value; }
		}
		//--8방향셀중 오른쪽아래.
		public Astar8Cell rightDownCell
		{
			get{ return vRightDownCell; }
			set{ vRightDownCell = value; }
		}
		//--8방향셀중 아래쪽.
		public Astar8Cell downCell
		{
			get{ return vDownCell; }
			set{ vDownCell = value; }
		}
		//--8방향셀중 왼쪽아래.
		public Astar8Cell leftDownCell
		{
			get{ return vLeftDownCell; }
			set{ vLeftDownCell = value; }
		}
		
		//--------------------------------------------
		public override void initCell()
		{
			base.initCell();
			vLeftCell = null;
			vLeftUpCell = null;
			vUpCell = null;
			vRightUpCell = null;
			vRightCell = null;
			vRightDownCell = null;
			vDownCell = null;
			vLeftDownCell = null;
		}
		//--------------------------------------------
		public override void destroyCell()
		{
			base.destroyCell();
			vLeftCell = null;
			vLeftUpCell = null;
			vUpCell = null;
			vRightUpCell = null;
			vRightCell = null;
			vRightDownCell = null;
			vDownCell = null;
			vLeftDownCell = null;
		}
	}
	
	/// <summary>
	/// Shared search engine. It holds the start and destination indices, the open and closed sets
	/// and every created cell, and drives runPathFinder through virtual hooks that subclasses fill
	/// in. The base hooks do nothing, and compareCell reports every index as blocked, so a manager
	/// that keeps these versions stops at its first passability check.
	/// </summary>
	public class AstarCellMgr
	{
		//--시작지점 X
		protected int			vStartIndexX;
		//--시작지점 Y
		protected int			vStartIndexY;
		//--목표지점 X
		protected int			vDestIndexX;
		//--목표지점 Y
		protected int			vDestIndexY;
		//--최종검사 셀
		protected AstarCell		vDestCell;
		//--열린 칸 정보
		protected Map<int, Map<int, AstarCell>>	 vOpenContain = new Map<int, Map<int, AstarCell>>();
		//--닫힌 칸 정보
		protected Map<int, Map<int, AstarCell>>	vCloseContain = new Map<int, Map<int, AstarCell>>();
		//--처리지점저장
		protected Map<ulong, AstarCell>			vCellContain = new Map<ulong, AstarCell>();
		//--정렬용 개방적 칸컨테이너
		protected Vector<AstarCell>				vOpenCostContain = new Vector<AstarCell>();
		//--정렬용 폐쇄적 칸컨테이너
		protected Vector<AstarCell>				vCloseCostContain = new Vector<AstarCell>();

		//-------------------------------------------------------------------------
		public AstarCellMgr( int _StartIndexX, int _StartIndexY
		,								 int _DestIndexX, int _DestIndexY )
		{
			// The four indices are stored before initAtar runs. runPathFinder may later replace
			// the start or the destination with a nearby passable index.
			vStartIndexX = _StartIndexX;
			vStartIndexY = _StartIndexY;
			vDestIndexX = _DestIndexX;
			vDestIndexY = _DestIndexY;
			// Virtual call, so a subclass's initAtar runs here instead of this one; both grid
			// managers override it with an empty body.
			initAtar();
		}
		
		//--접근자.--------------------------------------
		//--시작지점 X
		public int startIndexX
		{
			get{ return vStartIndexX; }
			set{ vStartIndexX = value; }
		}
		//--시작지점 Y
		public int startIndexY
		{
			get{ return vStartIndexY; }
			set{ vStartIndexY = value; }
		}
		//--목표지점 X
		public int destIndexX
		{
			get{ return vDestIndexX; }
			set{ vDestIndexX = value; }
		}
		//--목표지점 Y
		public int destIndexY
		{
			get{ return vDestIndexY; }
			set{ vDestIndexY = value; }
		}
		//--최종검사 셀
		public AstarCell destCell
		{
			get{ return vDestCell; }
			set{ vDestCell = value; }
		}
		//--------------------------------------------

		//--------------------------------------------
		//--어인스턴스 초기화.
		public virtual void initAtar()
		{
			// A null destCell means no search has succeeded. runPathFinder overwrites it with the
			// reached cell or with null.
			vDestCell = null;
		}
		//--------------------------------------------
		//--어인스턴스 파괴.
		public virtual void destroyAtar()
		{
			// Empties the cell registry and both cost lists; the nested open and closed maps are
			// left as they are.
			vCellContain.allRemove();
			vOpenCostContain.allRemove();
			vCloseCostContain.allRemove();	
		}
		//--------------------------------------------
		//--길을 찾아본다.
		public virtual void runPathFinder()
		{
			//--출발지점과 유사한 셀.
			similarStartCell();
			//--목표지점과 유사한 셀.
			similarDestCell();
			
			//--출발지점도 목표지점도 통과 불가.
			if( false == compareCell( vStartIndexX, vStartIndexY ) )
				return;
			// If either endpoint is still blocked after substitution, the search ends without
			// touching destCell, which keeps its previous value (null on a new manager).
			if( false == compareCell( vDestIndexX, vDestIndexY ) )
				return;

			//--STEP 1
			AstarCell node = startCell();
			//--셀을 생성하였다.
			vCellContain.push( node.cellID, node );

			//--STEP 2		-- 출발지점을 기준으로
			openCell( node );
			//--STEP 3
			closeCell( node );
			//--STEP 4
			vOpenCostContain.sort( new IAstarCostSort() );

			//--STEP 5
			while( true ) 
			{
				// Index 0 holds the cheapest open cell because the list was sorted with
				// IAstarCostSort just before. When get yields null, the open list is exhausted.
				AstarCell cost_check = vOpenCostContain.get( 0 );
				// The loop stops either when the list is exhausted or when the cheapest open cell
				// is the destination. Because the check happens on removal rather than on
				// insertion, the destination is accepted only once it is the lowest-cost
				// candidate.
				if( null == cost_check ||
					(cost_check.indexX == vDestIndexX && cost_check.indexY == vDestIndexY) )
				{
					// destCell is null when no path exists; otherwise walking its parent links
					// leads back to the start cell.
					vDestCell = cost_check;
					if( null != cost_check )
						closeCell( cost_check );
					// Otherwise the loop repeats the start-cell steps on the chosen cell: open its
					// neighbours, close it so it leaves the cost list, then sort again.
					break;
				}

				//--새로 만들어진 칸 기준으로 다시 컨테이너를 만든다....
				//--STEP 2
				openCell( cost_check );
				//--STEP 3
				closeCell( cost_check );
				//--STEP 4
				vOpenCostContain.sort( new IAstarCostSort() );
			}
		}
		
		//--------------------------------------------
		//--열린칸을 만든다.
		public void addOpen( AstarCell _Node )
		{
			//--y축 검사.
			Map<int, AstarCell> OpenContainY = vOpenContain.get( _Node.indexY );
			// Open cells are indexed by y first, then by x. The inner map for a row is created on
			// first use, and push's return value is used as that new map. Costs are computed
			// against the node's parent before the cell enters the cost list.
			if( null == OpenContainY )
				OpenContainY = vOpenContain.push( _Node.indexY, new Map<int, AstarCell>() );
			
			//--비용채산.
			_Node.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
			
			//--y축저장
			OpenContainY.push( _Node.indexX, _Node );
			
			//--열린칸 비용 저장
			vOpenCostContain.push( _Node );
		}
		
		//--욜린칸을 꺼낸다.
		public AstarCell popOpen( int _IndexX, int _IndexY )
		{
			//--y축 검사.
			Map<int, AstarCell> OpenContainY = vOpenContain.get( _IndexY );
			// A missing row returns null. Otherwise the cell is removed from both its row map and
			// the cost list, so it leaves the open set entirely.
			if( null == OpenContainY )
				return null;
			
			//--x축 검사.
			AstarCell pop = OpenContainY.get( _IndexX );
			OpenContainY.remove( pop.indexX );
			
			//--비용을 꺼낸다.
			vOpenCostContain.remove( pop );

			return pop;
		}
		
		//--------------------------------------------
		//--닫힌칸을 만든다.
		public void addClose( AstarCell _Node )
		{
			//--y축 검사.
			Map<int, AstarCell> CloseContainY = vCloseContain.get( _Node.indexY );
			// Closing stores the cell in the closed row map and moves it from the open cost list
			// to the closed one. It stays in vOpenContain, so isExistOpen still reports it.
			if( null == CloseContainY )
				CloseContainY = vCloseContain.push( _Node.indexY, new Map<int, AstarCell>() );
			
			//--y축저장
			CloseContainY.push( _Node.indexX, _Node );
			
			//--비용을 꺼낸다.
			vOpenCostContain.remove( _Node );
			//--닫힌칸 비용 저장
			vCloseCostContain.push( _Node );
		}
		
		//--닫힌칸을 꺼낸다.
		public AstarCell popClose( int _IndexX, int _IndexY )
		{
			//--y축 검사.
			Map<int, AstarCell> CloseContainY = vCloseContain.get( _IndexY );
			// Lookup only: unlike popOpen, this leaves the cell in the closed containers.
			if( null == CloseContainY )
				return null;
			
			//--x축 검사.
			AstarCell pop = CloseContainY.get( _IndexX );
			
			return pop;
		}
		
		//--------------------------------------------
		//--닫힌칸에 이미 있는지 확인
		public bool isExistClose( int _IndexX, int _IndexY )
		{
			//--y축 검사.
			Map<int, AstarCell> CloseContainY = vCloseContain.get( _IndexY );
			// A missing row means nothing on that y has been closed.
			if( null == CloseContainY )
				return false;
			
			//--x축 검사.
			return CloseContainY.isExist( _IndexX );
		}
		
		//--열린칸에 이미 있는지 확인
		public bool isExistOpen( int _IndexX, int _IndexY )
		{
			//--y축 검사.
			Map<int, AstarCell> OpenContainY = vOpenContain.get( _IndexY );
			if( null == OpenContainY )
				return false;
			
			//--x축 검사.
			AstarCell pop = OpenContainY.get( _IndexX );
			if( null == pop )
				return false;
		
			// Besides being present, the stored cell's own indices must match the queried ones.
			return ( pop.indexX == _IndexX && pop.indexY == _IndexY );
		}
		
		//--------------------------------------------
		//--출발지점과 유사한 셀.(통과 가능한 칸이면 그대로 사용)
		public virtual void similarStartCell()	{}
		//--목표지점과 유사한 셀.(통과 가능한 칸이면 그대로 사용)
		public virtual void similarDestCell()	{}

		//--------------------------------------------
		//--코스트 저장
		public void addOpenCost( AstarCell _Node )
		{
		}
		//--코스트 꺼냄
		public void popOpenCost( AstarCell _Node )
		{
		}
		
		//--------------------------------------------
		//--출발지점의 칸을 만든다.
		public virtual AstarCell startCell()	{ return null; }
		//--열린칸을 만든다.
		public virtual void openCell( AstarCell _Node )			{}
		//--닫힌칸을 만든다.
		public virtual void closeCell( AstarCell _Node )		{}
		//--하나의 칸을 비교한다.
		public virtual bool compareCell( int _IndexX, int _IndexY ) { return false; }
	}
	
	/// <summary>
	/// Four-neighbour search. It expands left, up (y-1), right and down (y+1), and creates
	/// Astar4Cell objects for the start and its neighbours.
	/// </summary>
	public class Astar4CellMgr : AstarCellMgr
	{
		//-------------------------------------------------------------------------
		public Astar4CellMgr( int _StartIndexX, int _StartIndexY
		,										int _DestIndexX, int _DestIndexY )
		:	base( _StartIndexX, _StartIndexY, _DestIndexX, _DestIndexY )
		{
			// Both the base constructor's virtual call and this call reach the empty override. So
			// initAtar does nothing for this manager, and destCell starts at its default null.
			initAtar();
		}
		
		//--정의함수.-----------------------------------
		//--어인스턴스 초기화.
		public override void initAtar()	{}
		//--------------------------------------------
		//--어인스턴스 파괴.
		public override void destroyAtar()	{}
		
		//--열린칸을 만든다.
		public override void openCell( AstarCell _Node )
		{
			//--비허용.
			if( null == _Node )
				return;
			
			int		IndexX;
			int		IndexY;
			
			IndexX = _Node.indexX;
			IndexY = _Node.indexY;
			
			// A neighbour is opened only if it is in neither set and compareCell allows it. Each
			// index is therefore created at most once per search, and its parent and g are fixed
			// by whichever cell opened it first.
			if( false == isExistOpen( IndexX-1, IndexY ) && false == isExistClose( IndexX-1, IndexY ) 
			&&	true == compareCell( IndexX-1, IndexY ) )
			{
				// The expanding cell becomes the parent, and makeCost in addOpen uses it to
				// compute g.
				Astar4Cell node = new Astar4Cell( IndexX-1, IndexY, _Node ); 
				// Each new cell is registered by ID before it is opened; push's return value is
				// passed on as the cell to open.
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			
			if( false == isExistOpen( IndexX, IndexY-1 ) && false == isExistClose( IndexX, IndexY-1 ) 
			&&	true == compareCell( IndexX, IndexY-1 ) )
			{
				Astar4Cell node = new Astar4Cell( IndexX, IndexY-1, _Node );
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			
			if( false == isExistOpen( IndexX+1, IndexY ) && false == isExistClose( IndexX+1, IndexY ) 
			&&	true == compareCell( IndexX+1, IndexY ) )
			{
				Astar4Cell node = new Astar4Cell( IndexX+1, IndexY, _Node ); 
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			
			if( false == isExistOpen( IndexX, IndexY+1 ) && false == isExistClose( IndexX, IndexY+1 ) 
			&&	true == compareCell( IndexX, IndexY+1 ) )
			{
				Astar4Cell node = new Astar4Cell( IndexX, IndexY+1, _Node );
				addOpen( vCellContain.push( node.cellID, node ) );
			}
		}
		
		//--닫힌칸을 만든다.
		public override void closeCell( AstarCell _Node )
		{
			// Closing does no work beyond the base addClose.
			addClose( _Node );
		}
		//--출발지점을 만든다.
		public override AstarCell startCell()		{ return new Astar4Cell( vStartIndexX, vStartIndexY, null ); }

		//--------------------------------------------
		//--출발지점과 유사한 셀.(통과 불가하면 유사한 셀은 이동 가능하고 목표지점과 가까운곳 셀)
		public override void similarStartCell()
		{
			// When the start is blocked, its passable orthogonal neighbours are gathered as
			// candidates, and the first one after sorting becomes the new start. With no
			// candidate, the start is kept and runPathFinder then stops.
			int IndexX = vStartIndexX;
			int IndexY = vStartIndexY;
			
			if( true == compareCell( IndexX, IndexY ) )			//--출발지점이 통과 가능시.
				return;
			
			// Candidates have no parent and never enter the open or closed containers or
			// vCellContain; they only supply indices.
			Vector<AstarCell> Similar4Cell = new Vector<AstarCell>();	//--유사한 네 셀.
			
			//--좌
			if( true == compareCell( IndexX-1, IndexY ) )		//--출발지점의 왼쪽이 통과가능 하면.
			{
				Astar4Cell similar = new Astar4Cell( IndexX-1, IndexY, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar4Cell.push( similar );
			}
			//--상
			if( true == compareCell( IndexX, IndexY-1 ) )		//--출발지점의 위쪽가 통과가능 하면.
			{
				Astar4Cell similar = new Astar4Cell( IndexX, IndexY-1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar4Cell.push( similar );
			}
			//--우
			if( true == compareCell( IndexX+1, IndexY ) )		//--출발지점의 오른쪽가 통과가능 하면.
			{
				Astar4Cell similar = new Astar4Cell( IndexX+1, IndexY, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar4Cell.push( similar );
			}
			//--하
			if( true == compareCell( IndexX, IndexY+1 ) )		//--출발지점의 아래쪽이 통과가능 하면.
			{
				Astar4Cell similar = new Astar4Cell( IndexX, IndexY+1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar4Cell.push( similar );
			}	
			
			// Sorted with the same ascending-cost comparer as the open list, and index 0 is taken.
			Similar4Cell.sort( new IAstarCostSort() );		//--비용이 짧은 셀 정렬.
			
			// An empty candidate list leaves the start unchanged.
			if( 0 != Similar4Cell.count )
			{
				//--유사한 칸들중 비용이 가장 짧은 셀을 대입.
				vStartIndexX = Similar4Cell.get(0).indexX;
				vStartIndexY = Similar4Cell.get(0).indexY;			
			}
		}
			
		//--목표지점과 유사한 셀.(통과 불가하면 유사한 셀은 이동 가능하고 목표지점과 가까운곳 셀)
		public override void similarDestCell()
		{			
			// Same substitution for the destination. It runs after similarStartCell, so candidate
			// costs are computed against the start as possibly replaced.
			int IndexX = vDestIndexX;
			int IndexY = vDestIndexY;
			
			if( true == compareCell( IndexX, IndexY ) )			//--목표지점이 통과 가능시.
				return;
			
			Vector<AstarCell> Similar4Cell = new Vector<AstarCell>();	//--유사한 네 셀.
			
			//--좌
			if( true == compareCell( IndexX-1, IndexY ) )		//--목표지점의 왼쪽이 통과가능 하면.
			{
				Astar4Cell similar = new Astar4Cell( IndexX-1, IndexY, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar4Cell.push( similar );
			}
			//--상
			if( true == compareCell( IndexX, IndexY-1 ) )		//--목표지점의 위쪽가 통과가능 하면.
			{
				Astar4Cell similar = new Astar4Cell( IndexX, IndexY-1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar4Cell.push( similar );
			}
			//--우
			if( true == compareCell( IndexX+1, IndexY ) )		//--목표지점의 오른쪽가 통과가능 하면.
			{
				Astar4Cell similar = new Astar4Cell( IndexX+1, IndexY, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar4Cell.push( similar );
			}
			//--하
			if( true == compareCell( IndexX, IndexY+1 ) )		//--목표지점의 아래쪽이 통과가능 하면.
			{
				Astar4Cell similar = new Astar4Cell( IndexX, IndexY+1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar4Cell.push( similar );
			}	
			
			Similar4Cell.sort( new IAstarCostSort() );		//--비용이 짧은 셀 정렬.
			
			if( 0 != Similar4Cell.count )
			{
				//--유사한 칸들중 비용이 가장 짧은 셀을 대입.
				vDestIndexX = Similar4Cell.get(0).indexX;
				vDestIndexY = Similar4Cell.get(0).indexY;			
			}
		}
	}
	
	/// <summary>
	/// Eight-neighbour search with the same flow as the four-way manager, but it also opens the
	/// diagonals. It visits left, then clockwise through up-left, up, up-right, right, down-right,
	/// down and down-left. A diagonal neighbour is checked only by compareCell at its own index, so
	/// the path can pass between two blocked orthogonal cells.
	/// </summary>
	public class Astar8CellMgr : AstarCellMgr
	{
		//-------------------------------------------------------------------------
		public Astar8CellMgr( int _StartIndexX, int _StartIndexY
		,										int _DestIndexX, int _DestIndexY )
		:	base( _StartIndexX, _StartIndexY, _DestIndexX, _DestIndexY )
		{
			// As in the four-way manager, initAtar resolves to the empty override both here and in
			// the base constructor.
			initAtar();
		}
		
		//--정의함수.-----------------------------------
		//--어인스턴스 초기화.
		public override void initAtar()	{}
		//--------------------------------------------
		//--어인스턴스 파괴.
		public override void destroyAtar()	{}
		
		//--열린칸을 만든다.
		public override void openCell( AstarCell _Node )
		{
			//--비허용.
			if( null == _Node )
				return;
			
			int		IndexX;
			int		IndexY;
			
			IndexX = _Node.indexX;
			IndexY = _Node.indexY;
			
			// Through makeCost, a diagonal step adds 10 to g and a straight step adds 5. With the
			// default costs, a diagonal is therefore no cheaper than going around the corner.
			if( false == isExistOpen( IndexX-1, IndexY ) && false == isExistClose( IndexX-1, IndexY ) 
			&&	true == compareCell( IndexX-1, IndexY ) )
			{
				Astar8Cell node = new Astar8Cell( IndexX-1, IndexY, _Node ); 
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			if( false == isExistOpen( IndexX-1, IndexY-1 ) && false == isExistClose( IndexX-1, IndexY-1 ) 
			&&	true == compareCell( IndexX-1, IndexY-1 ) )
			{
				Astar8Cell node = new Astar8Cell( IndexX-1, IndexY-1, _Node );
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			if( false == isExistOpen( IndexX, IndexY-1 ) && false == isExistClose( IndexX, IndexY-1 ) 
			&&	true == compareCell( IndexX, IndexY-1 ) )
			{
				Astar8Cell node = new Astar8Cell( IndexX, IndexY-1, _Node );
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			if( false == isExistOpen( IndexX+1, IndexY-1 ) && false == isExistClose( IndexX+1, IndexY-1 ) 
			&&	true == compareCell( IndexX+1, IndexY-1 ) )
			{
				Astar8Cell node = new Astar8Cell( IndexX+1, IndexY-1, _Node );
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			if( false == isExistOpen( IndexX+1, IndexY ) && false == isExistClose( IndexX+1, IndexY ) 
			&&	true == compareCell( IndexX+1, IndexY ) )
			{
				Astar8Cell node = new Astar8Cell( IndexX+1, IndexY, _Node ); 
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			if( false == isExistOpen( IndexX+1, IndexY+1 ) && false == isExistClose( IndexX+1, IndexY+1 ) 
			&&	true == compareCell( IndexX+1, IndexY+1 ) )
			{
				Astar8Cell node = new Astar8Cell( IndexX+1, IndexY+1, _Node ); 
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			if( false == isExistOpen( IndexX, IndexY+1 ) && false == isExistClose( IndexX, IndexY+1 ) 
			&&	true == compareCell( IndexX, IndexY+1 ) )
			{
				Astar8Cell node = new Astar8Cell( IndexX, IndexY+1, _Node );
				addOpen( vCellContain.push( node.cellID, node ) );
			}
			if( false == isExistOpen( IndexX-1, IndexY+1 ) && false == isExistClose( IndexX-1, IndexY+1 ) 
			&&	true == compareCell( IndexX-1, IndexY+1 ) )
			{
				Astar8Cell node = new Astar8Cell( IndexX-1, IndexY+1, _Node );
				addOpen( vCellContain.push( node.cellID, node ) );
			}
		}
		
		//--닫힌칸을 만든다.
		public override void closeCell( AstarCell _Node )
		{
			// Closing does no work beyond addClose.
			addClose( _Node );
		}
		//--출발지점을 만든다.
		public override AstarCell startCell()		{ return new Astar8Cell( vStartIndexX, vStartIndexY, null ); }
		
		//--------------------------------------------
		//--출발지점과 유사한 셀.(통과 불가하면 유사한 셀은 이동 가능하고 목표지점과 가까운곳 셀)
		public override void similarStartCell()
		{
			// If the start is blocked, the passable cells among all eight neighbours become
			// candidates. The first one after the ascending-cost sort becomes the start; with
			// none, the start stays blocked.
			int IndexX = vStartIndexX;
			int IndexY = vStartIndexY;
			
			if( true == compareCell( IndexX, IndexY ) )			//--출발지점이 통과 가능시.
				return;
			
			Vector<AstarCell> Similar8Cell = new Vector<AstarCell>();	//--유사한 8 셀.
			
			//--좌.
			if( true == compareCell( IndexX-1, IndexY ) )		//--출발지점의 왼쪽이 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX-1, IndexY, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--좌상.
			if( true == compareCell( IndexX-1, IndexY-1 ) )		//--출발지점의 왼쪽위가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX-1, IndexY-1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--상.
			if( true == compareCell( IndexX, IndexY-1 ) )		//--출발지점의 위쪽가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX, IndexY-1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--우상.
			if( true == compareCell( IndexX+1, IndexY-1 ) )		//--출발지점의 오른쪽위가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX+1, IndexY-1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--우.
			if( true == compareCell( IndexX+1, IndexY ) )		//--출발지점의 오른쪽가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX+1, IndexY, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--우하.
			if( true == compareCell( IndexX+1, IndexY+1 ) )		//--출발지점의 오른쪽아래가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX+1, IndexY+1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--하.
			if( true == compareCell( IndexX, IndexY+1 ) )		//--출발지점의 아래쪽이 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX, IndexY+1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}	
			//--좌하.
			if( true == compareCell( IndexX-1, IndexY+1 ) )		//--출발지점의 왼쪽아래가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX-1, IndexY+1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			
			// Sort, then take index 0, as in the four-way version.
			Similar8Cell.sort( new IAstarCostSort() );		//--비용이 짧은 셀 정렬.
			
			if( 0 != Similar8Cell.count )
			{
				//--유사한 칸들중 비용이 가장 짧은 셀을 대입.
				vStartIndexX = Similar8Cell.get(0).indexX;
				vStartIndexY = Similar8Cell.get(0).indexY;			
			}
		}
		//--목표지점과 유사한 셀.(통과 불가하면 유사한 셀은 이동 가능하고 목표지점과 가까운곳 셀)
		public override void similarDestCell()
		{
			// Destination substitution over the same eight neighbours, computed after the start
			// may already have moved.
			int IndexX = vDestIndexX;
			int IndexY = vDestIndexY;
			
			if( true == compareCell( IndexX, IndexY ) )			//--목표지점이 통과 가능시.
				return;
			
			Vector<AstarCell> Similar8Cell = new Vector<AstarCell>();	//--유사한 8 셀.
			
			//--좌.
			if( true == compareCell( IndexX-1, IndexY ) )		//--목표지점의 왼쪽이 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX-1, IndexY, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--좌상.
			if( true == compareCell( IndexX-1, IndexY-1 ) )		//--목표지점의 왼쪽위가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX-1, IndexY-1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--상.
			if( true == compareCell( IndexX, IndexY-1 ) )		//--목표지점의 위쪽가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX, IndexY-1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--우상.
			if( true == compareCell( IndexX+1, IndexY-1 ) )		//--목표지점의 오른쪽위가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX+1, IndexY-1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--우.
			if( true == compareCell( IndexX+1, IndexY ) )		//--목표지점의 오른쪽가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX+1, IndexY, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--우하.
			if( true == compareCell( IndexX+1, IndexY+1 ) )		//--목표지점의 오른쪽아래가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX+1, IndexY+1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			//--하.
			if( true == compareCell( IndexX, IndexY+1 ) )		//--목표지점의 아래쪽이 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX, IndexY+1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}	
			//--좌하.
			if( true == compareCell( IndexX-1, IndexY+1 ) )		//--목표지점의 왼쪽아래가 통과가능 하면.
			{
				Astar8Cell similar = new Astar8Cell( IndexX-1, IndexY+1, null );
				similar.makeCost( vStartIndexX, vStartIndexY, vDestIndexX, vDestIndexY );
				Similar8Cell.push( similar );
			}
			
			Similar8Cell.sort( new IAstarCostSort() );		//--비용이 짧은 셀 정렬.
			
			// With no passable neighbour, the destination keeps its blocked index, and
			// runPathFinder returns before searching.
			if( 0 != Similar8Cell.count )
			{
				//--유사한 칸들중 비용이 가장 짧은 셀을 대입.
				vDestIndexX = Similar8Cell.get(0).indexX;
				vDestIndexY = Similar8Cell.get(0).indexY;			
			}
		}
	}
}
