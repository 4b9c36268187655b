using UnityEngine;
/// <summary>
/// Two-button confirm box. The callback gets true for Yes and false for No. In both cases it runs
/// before the box is removed from the layer stack.
/// </summary>
public class E_YesOrNoBox : Entity													
{
	public UILabel vTitle;					//--에디터에서 연결한다.				
	public UILabel vDetail;					//--에디터에서 연결한다.				
	public UILabel vYesText;					//--에디터에서 연결한다.
	public UILabel vNoText;					//--에디터에서 연결한다.

	//--콜백	
	public delegate void closeAction( bool _yes );
	/// <summary>
	/// May be null. The buttons then only remove the box and play the click sound.
	/// </summary>
	private closeAction f_closeAction;

	//---------------------------------------------------------------
	public E_YesOrNoBox(){}	
		
	//--UNITY - 함수------------------------------------------------
	public override void Update()
	{
		base.Update();
	}

	//--Entity---------------------------------------------------------------------
	public override void init()
	{
		vType = define.EntityType.yes_or_no_box;			//--엔터티의 타입을 정의한다.
		// Registered on the layer stack until pressedYes or pressedNo removes it.
		SingletonObject<LayerMgr>.instance.push(this);	//--레이어에 등록한다. (스택으로 관리한다.)				
		
		pushGameData();									//--게임 정보 이벤트를 등록한다.	
		
		setLayer();										//--이 엔터티가 가지고 있는 객체를 재배치한다.
	}
	//--Entity---------------------------------------------------------------------
	public override void pushGameData()							//--게임 정보 이벤트를 등록한다.				
	{
		base.pushGameData();
	}
	
	public override void removeGameData()						//--게임 정보 이벤트를 제거한다.				
	{
		base.removeGameData();
	}
	
	
	//--Layer-------------------------------------về)o--------------
	public override void enterLayer()												
	{		
		base.enterLayer();
	}	
	public override void outLayer()													
	{
		base.outLayer();	
	}
	
	//--Entity---------------------------------------------------------------------
	public override bool onBackPressed()											
	{
		// The back key counts as No, so the callback receives false. Only a visible box that still
		// has a parent takes it.
		if(true == gameObject.activeSelf && null != gameObject.transform.parent)			//--보이면서
		{
			pressedNo();
			return true;
		}

		return false;
	}

	//--콜백--------
	public closeAction pf_closeAction                                                                        //--접근자.
                             {
                                  get{return f_closeAction;}                                         //--리턴.
	                        set{f_closeAction = value;}                                           //--대입.
                             }

	//--에디터에서 호출한다.
	public void pressedYes()												
	{
		//--OK 로직.
		if( f_closeAction != null )
			f_closeAction(true);
		
		//--레이어에서 제거한다.						src::싱글톤함수
		SingletonObject<LayerMgr>.instance.remove( this );	
	
		//--효과음
		SingletonObject<SoundMgr>.instance.playEffectFromUI( "UI_Click_Tap_Knock_Subtle_mono" );	
	}
	//--에디터에서 호출한다.
	public void pressedNo()												
	{
		//--OK 로직.
		if( f_closeAction != null )
			f_closeAction(false);
		
		//--레이어에서 제거한다.						src::싱글톤함수
		SingletonObject<LayerMgr>.instance.remove( this );	
	
		//--효과음
		SingletonObject<SoundMgr>.instance.playEffectFromUI( "UI_Click_Tap_Knock_Subtle_mono" );	
	}

	//--제목 텍스트를 설정한다.
	public void setTitle( string _Title )
	{
		//--비허용.
		if( null == vTitle )
			return;
		
		//--텍스트 설정.
		vTitle.text = _Title;
	}
	//--본문 텍스트를 설정한다.
	public void setDetail( string _Detail )
	{
		//--비허용.
		if( null == vDetail )
			return;
		
		//--텍스트 설정.
		vDetail.text = _Detail;
	}
	
	//--확인창을 생성한다.(생성된 자리에 값을 채운다.)
	public static Entity create( string _title, string _detail, closeAction _Action )
	{
		//--리소스 로드.
		GameObject YesOrNoBox  = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>( "common", "", "yes_or_no_box", false );
	
		E_YesOrNoBox sYesOrNoBox = YesOrNoBox.GetComponent<E_YesOrNoBox>();	
		sYesOrNoBox.setTitle( _title );
		sYesOrNoBox.setDetail( _detail );
		// Stored now and invoked only from pressedYes or pressedNo, including the back-key path.
		sYesOrNoBox.pf_closeAction = _Action;
		
		//--yes.
		sYesOrNoBox.vYesText.text = global.sFunction.onLabelLoadText( 24 );
		//--no.
		sYesOrNoBox.vNoText.text = global.sFunction.onLabelLoadText( 25 );
	
		// Returned as the base Entity type so the caller can keep a reference to the open box.
		return sYesOrNoBox;
	}
}	
