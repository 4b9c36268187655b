/*
 * Cash shop screen that fills seven product slots from the StaticDataInfomation cash shop table
 * and adds bought currency to the save data. Each time the screen enters its layer, onStart writes
 * every slot's name, description and price. A buy button stores that slot's cash and soulstone
 * amounts in vCash and vSoulstone and starts a store purchase. The purchase callback asks the
 * store to consume the item, and the consume callback adds the stored amounts to SaveInfomation.
 * The back key or the exit button removes the screen from LayerMgr.
 */
using UnityEngine;
using global;
using define;

/// <summary>
/// Slots are numbered 1 to 7: slot N uses the labels vCashTextN, vCashDescN and vCashpayN, reads
/// row N of the cash shop table, and is bought through onButton0N with store product gInApp_0N.
/// </summary>
public class E_CashshopUI : Entity
{
	//____________________________________________________________________________________
	// Field
	//____________________________________________________________________________________
	#region Field

	[SerializeField]
	private UILabel vCashText1;
	[SerializeField]
	private UILabel vCashText2;
	[SerializeField]
	private UILabel vCashText3;
	[SerializeField]
	private UILabel vCashText4;
	[SerializeField]
	private UILabel vCashText5;
	[SerializeField]
	private UILabel vCashText6;
	[SerializeField]
	private UILabel vCashText7;
	[SerializeField]
	private UILabel vCashDesc1;
	[SerializeField]
	private UILabel vCashDesc2;
	[SerializeField]
	private UILabel vCashDesc3;
	[SerializeField]
	private UILabel vCashDesc4;
	[SerializeField]
	private UILabel vCashDesc5;
	[SerializeField]
	private UILabel vCashDesc6;
	[SerializeField]
	private UILabel vCashDesc7;
	[SerializeField]
	private UILabel vCashpay1;
	[SerializeField]
	private UILabel vCashpay2;
	[SerializeField]
	private UILabel vCashpay3;
	[SerializeField]
	private UILabel vCashpay4;
	[SerializeField]
	private UILabel vCashpay5;
	[SerializeField]
	private UILabel vCashpay6;
	[SerializeField]
	private UILabel vCashpay7;

	/// <summary>
	/// Cached by onStart; the buy buttons read their amounts from it, so they depend on onStart
	/// having run first.
	/// </summary>
	StaticDataInfomation vStaticDataInfomation;
	/// <summary>
	/// vCash and vSoulstone hold the amounts of the purchase most recently started;
	/// onReciveBuyConsum adds both to the save data once the consume step returns a product.
	/// </summary>
	private ulong vCash = 0;
	private ulong vSoulstone = 0;
    #endregion

    //____________________________________________________________________________________
    // Function
    //____________________________________________________________________________________	
    #region Function
    public override void init()
	{
		base.init();

		vType = EntityType.cashshopui;
	}

	public override void pushGameData()
	{
		base.pushGameData();
		// Connects SaveInfomation while the screen holds its game data; removeGameData disconnects
		// the same type, so the two overrides must stay paired.
		this.conectGameData(GameDataType.SaveInfomation);
	}

	public override void removeGameData()
	{
		base.removeGameData();
		this.disconectGameData(GameDataType.SaveInfomation);
	}

	public override void enterLayer()
	{
		base.enterLayer();
		// Labels are rebuilt on every entry, so each time the shop opens it shows the current
		// table rows.
		this.onStart();
	}

	public override void outLayer()
	{
		base.outLayer();
		this.onFinish();
	}

	public override void setLayer()
	{
		base.setLayer ();
	}

	/// <summary>
	/// Returns true when it handled the back press by closing the shop. An inactive shop, or one
	/// whose transform has no parent, returns false so the press is left for something else.
	/// </summary>
	public override bool onBackPressed()
	{
		if (this.gameObject.activeSelf == false)
			return false;

		if (null == this.gameObject.transform.parent)
			return false;

		this.onPressedExit();
		return true;
	}

	public void onStart()
	{
		// Clears the cash amount left over from an earlier purchase before the screen is shown
		// again.
		this.vCash = 0;

		StaticDataInfomation loEntityDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);
		this.vStaticDataInfomation = loEntityDataInfomation;

		var productInfo1 = InApp.InAppMgr.productInfos.get(InApp.InAppMgr.gInApp_01);
		var productInfo2 = InApp.InAppMgr.productInfos.get(InApp.InAppMgr.gInApp_02);
		var productInfo3 = InApp.InAppMgr.productInfos.get(InApp.InAppMgr.gInApp_03);
		var productInfo4 = InApp.InAppMgr.productInfos.get(InApp.InAppMgr.gInApp_04);
		var productInfo5 = InApp.InAppMgr.productInfos.get(InApp.InAppMgr.gInApp_05);
		var productInfo6 = InApp.InAppMgr.productInfos.get(InApp.InAppMgr.gInApp_06);
		var productInfo7 = InApp.InAppMgr.productInfos.get(InApp.InAppMgr.gInApp_07);

		// Rows 1 to 7 of the cash shop table are read directly by number, one row per slot label.
		this.vCashText1.text = loEntityDataInfomation.cashShops.get(1).name;
		this.vCashText2.text = loEntityDataInfomation.cashShops.get(2).name;
		this.vCashText3.text = loEntityDataInfomation.cashShops.get(3).name;
		this.vCashText4.text = loEntityDataInfomation.cashShops.get(4).name;
		this.vCashText5.text = loEntityDataInfomation.cashShops.get(5).name;
		this.vCashText6.text = loEntityDataInfomation.cashShops.get(6).name;
		this.vCashText7.text = loEntityDataInfomation.cashShops.get(7).name;

		// Slot 1 shows its text description. Slots 2 to 7 show value2, the amount their button
		// grants as soulstone, formatted as a plain number: a value2 of 50 is shown as "50".
		this.vCashDesc1.text = loEntityDataInfomation.cashShops.get(1).desc;
		this.vCashDesc2.text = global.sFunction.toString("{0}", loEntityDataInfomation.cashShops.get(2).value2);
		this.vCashDesc3.text = global.sFunction.toString("{0}", loEntityDataInfomation.cashShops.get(3).value2);
		this.vCashDesc4.text = global.sFunction.toString("{0}", loEntityDataInfomation.cashShops.get(4).value2);
		this.vCashDesc5.text = global.sFunction.toString("{0}", loEntityDataInfomation.cashShops.get(5).value2);
		this.vCashDesc6.text = global.sFunction.toString("{0}", loEntityDataInfomation.cashShops.get(6).value2);
		this.vCashDesc7.text = global.sFunction.toString("{0}", loEntityDataInfomation.cashShops.get(7).value2);

		// With a Korean system language every price label takes the row's krw string; with any
		// other language it takes the usd string.
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			this.vCashpay1.text = loEntityDataInfomation.cashShops.get(1).krw;
			this.vCashpay2.text = loEntityDataInfomation.cashShops.get(2).krw;
			this.vCashpay3.text = loEntityDataInfomation.cashShops.get(3).krw;
			this.vCashpay4.text = loEntityDataInfomation.cashShops.get(4).krw;
			this.vCashpay5.text = loEntityDataInfomation.cashShops.get(5).krw;
			this.vCashpay6.text = loEntityDataInfomation.cashShops.get(6).krw;
			this.vCashpay7.text = loEntityDataInfomation.cashShops.get(7).krw;
		}
		else
		{
			this.vCashpay1.text = loEntityDataInfomation.cashShops.get(1).usd;
			this.vCashpay2.text = loEntityDataInfomation.cashShops.get(2).usd;
			this.vCashpay3.text = loEntityDataInfomation.cashShops.get(3).usd;
			this.vCashpay4.text = loEntityDataInfomation.cashShops.get(4).usd;
			this.vCashpay5.text = loEntityDataInfomation.cashShops.get(5).usd;
			this.vCashpay6.text = loEntityDataInfomation.cashShops.get(6).usd;
			this.vCashpay7.text = loEntityDataInfomation.cashShops.get(7).usd;
		}
		
	}

	public void onFinish()
	{

	}

	public override void OnEnable() { }

	public override void OnDisable() { }

	/// <summary>
	/// Closes the shop by removing it from LayerMgr, then plays the UI tap sound; onBackPressed
	/// closes through this same method.
	/// </summary>
	public void onPressedExit()
	{
		SingletonObject<LayerMgr>.instance.remove(this);
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}

	/// <summary>
	/// Starts the store purchase for product 1 and records its reward: value1 as cash and no
	/// soulstone. This matches slot 1 showing a text description instead of a soulstone count.
	/// </summary>
	public void onButton01()
	{
		SaveInfomation value = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_01, onReciveBuy);
		this.vCash = (ulong)this.vStaticDataInfomation.cashShops.get(1).value1;
		this.vSoulstone = 0;
	}

	/// <summary>
	/// Buttons 2 to 7 share one pattern: start the purchase, then store value1 as cash and value2
	/// as soulstone. For example, value1 100 and value2 10 queue 100 cash and 10 soulstone for the
	/// consume callback.
	/// </summary>
	public void onButton02()
	{		
		InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_02, onReciveBuy);
		this.vCash = (ulong)this.vStaticDataInfomation.cashShops.get(2).value1;
		this.vSoulstone = (ulong)this.vStaticDataInfomation.cashShops.get(2).value2;
	}

	public void onButton03()
	{
		InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_03, onReciveBuy);
		this.vCash = (ulong)this.vStaticDataInfomation.cashShops.get(3).value1;
		this.vSoulstone = (ulong)this.vStaticDataInfomation.cashShops.get(3).value2;
	}

	public void onButton04()
	{
		InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_04, onReciveBuy);
		this.vCash = (ulong)this.vStaticDataInfomation.cashShops.get(4).value1;
		this.vSoulstone = (ulong)this.vStaticDataInfomation.cashShops.get(4).value2;
	}

	public void onButton05()
	{
		InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_05, onReciveBuy);
		this.vCash = (ulong)this.vStaticDataInfomation.cashShops.get(5).value1;
		this.vSoulstone = (ulong)this.vStaticDataInfomation.cashShops.get(5).value2;
	}

	public void onButton06()
	{
		InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_06, onReciveBuy);
		this.vCash = (ulong)this.vStaticDataInfomation.cashShops.get(6).value1;
		this.vSoulstone = (ulong)this.vStaticDataInfomation.cashShops.get(6).value2;
	}

	public void onButton07()
	{
		InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_07, onReciveBuy);
		this.vCash = (ulong)this.vStaticDataInfomation.cashShops.get(7).value1;
		this.vSoulstone = (ulong)this.vStaticDataInfomation.cashShops.get(7).value2;
	}

	/// <summary>
	/// Purchase callback: passes the purchase value and the product to requestConsuming, so nothing
	/// is granted until the consume step answers.
	/// </summary>
	private void onReciveBuy(InApp.ProductInfo _productInfo, object _value)
	{
		InApp.InAppMgr.requestConsuming(_value, _productInfo, onReciveBuyConsum);
	}

	private void onReciveBuyConsum(InApp.ProductInfo _productInfo, object _value)
	{
		// A null product means the consume step returned no product, so the save data is left
		// unchanged.
		if (_productInfo == null)
			return;

		SaveInfomation loSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		// Adds the amounts recorded by the last onButton0N call. Both sides are ulong, so they add
		// directly onto the saved counts.
		loSaveInfomation.cash		+= this.vCash;	
		loSaveInfomation.soulstone	+= this.vSoulstone;
	}

	public override void onUpdateFromLayer()
	{
		
	}

	public override void onLateUpdateFromLayer()
	{
		
	}

	public void readFromDataInfomation(GameData _GameData)
	{
		switch (_GameData.p_DataType)
		{
		case GameDataType.SaveInfomation:
			SaveInfomation loSaveInfomation = _GameData as SaveInfomation;
			break;
		}
	}

	public void updateFromDataInfomation(GameData _GameData)
	{
		switch (_GameData.p_DataType)
		{
		case GameDataType.SaveInfomation:
			SaveInfomation loSaveInfomation = _GameData as SaveInfomation;
			break;
		}
	}

    #endregion
}
