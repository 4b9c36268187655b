/*
 * A yes/no popup that registers itself with LayerMgr on init and reports the choice through a
 * closeAction callback before removing itself. create loads the popup and fills its title, detail
 * and button texts. It also picks a random link index from 1 to 3, which drives the description
 * text, the icon and the store link the store buttons open.
 */
using UnityEngine;
using define;
using staticData;
using @global;
public class E_GameOut : Entity {
	/// <summary>
	/// Receives true for yes and false for no, including when the popup is closed with back.
	/// </summary>
	public delegate void closeAction(bool _yes );



    public UILabel vTitle;
    public UILabel vDetail;

    public UILabel vYesText;
    public UILabel vNoText;


    public UILabel vDesc;
    public UISprite vIcon;

    /// <summary>
    /// Link index chosen in create, used as the key into linksites.
    /// </summary>
    int linkinx;
    closeAction f_closeAction;

    public override void Update( ) {
        base.Update();
    }

	public override void init() {
        vType = EntityType.gameout;
        SingletonObject<LayerMgr>.instance.push(this);
		pushGameData();
		setLayer();
	}
	public override void pushGameData() {
		base.pushGameData();
	}
	public override void removeGameData() {
		base.removeGameData();
	}


	public override void enterLayer() {
		base.enterLayer();
	}
	public override void outLayer() {
		base.outLayer();
	}
    /// <summary>
    /// Handles back only while the popup is active and has a parent; it then acts as No and returns
    /// true to consume the press.
    /// </summary>
    public override bool onBackPressed()
    {
        if (this.gameObject.activeSelf &&  null != this.gameObject.transform.parent )
        {
            pressedNo();
            return true;
        }
        return false;
    }


	
	public closeAction pf_closeAction {
		get { return f_closeAction; }
		set { f_closeAction = value; }
	}
	/// <summary>
	/// The callback runs before removal; with a null callback the popup still closes.
	/// </summary>
	public void pressedYes( ) {
        if (f_closeAction != null) {
            f_closeAction(true);
        }
        SingletonObject<LayerMgr>.instance.remove(this);
	}
	public void pressedNo( ) {
        if (f_closeAction != null) {
            f_closeAction(false);
        }
        SingletonObject<LayerMgr>.instance.remove(this);
	}

    public void setTitle( string _Title ) {
        if (null != vTitle) {
            vTitle.text = _Title;
        }
    }

    public void onPressDveloper()
    {
        ispressedgoogleStore();
    }

    /// <summary>
    /// With a network, looks up the linksite for linkinx and opens its googleStore address; a
    /// missing entry does nothing. Without a network, shows an OK box with label text 17.
    /// </summary>
    public void ispressedgoogleStore( )
    {
        if( sFunction.isAvailableNetwork == true )
        {
            StaticDataInfomation pStaticData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);
            linksite vlinksite = pStaticData.linksites.get( (ulong) linkinx );
            if (vlinksite != null) {
                Application.OpenURL(vlinksite.googleStore);
            }
        }else
        {
            E_OkBox.create(string.Empty, sFunction.onLabelLoadText(17),null);
        }
    }

    /// <summary>
    /// Same flow as the Google button, opening the itunesStore address instead.
    /// </summary>
    public void ispresseditunesStore()
    {
        if (sFunction.isAvailableNetwork == true) {
            StaticDataInfomation pStaticData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);
            linksite vlinksite = pStaticData.linksites.get((ulong)linkinx);
            if (vlinksite != null) {
                Application.OpenURL(vlinksite.itunesStore);
            }
        }
        else {
            E_OkBox.create(string.Empty, sFunction.onLabelLoadText(17), null);
        }
    }


    /// <summary>
    /// Index 1, 2 or 3 selects label 88, 89 or 90, and any other index leaves vDesc as it was. The
    /// icon sprite name is the index as text, so 2 gives "2".
    /// </summary>
    public void setDetail(string _Detail, int _linkidx)
    {
        if (null != vDetail)
        {
            vDetail.text = _Detail;
        }

        if(_linkidx == 1) vDesc.text = sFunction.onLabelLoadText(88);
        if(_linkidx == 2) vDesc.text = sFunction.onLabelLoadText(89);
        if(_linkidx == 3) vDesc.text = sFunction.onLabelLoadText(90);

        vIcon.spriteName = _linkidx.ToString();
        linkinx = _linkidx;

        vDetail.text = _Detail;

    }




    static public Entity create(string _title, string _detail, closeAction _Action)
    {

        int _num = 0;
        // The integer Random.Range excludes its upper bound, so this yields 1, 2 or 3, matching
        // the cases in setDetail.
        _num = UnityEngine.Random.Range(1, 4 );

        GameObject pObj = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>("common", string.Empty, "gameout", false);
        E_GameOut pControl = pObj.GetComponent<E_GameOut>();
        pControl.setTitle(_title);

        pControl.setDetail(_detail, _num);

        pControl.pf_closeAction = _Action;

        pControl.vYesText.text = sFunction.onLabelLoadText(24);
        pControl.vNoText.text = sFunction.onLabelLoadText(25);
        return pControl;
    }
}
