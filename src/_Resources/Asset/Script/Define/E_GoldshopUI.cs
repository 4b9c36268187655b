/*
 * Shows a gold shop with seven fixed packs, each trading a cash amount for gold. onStart writes
 * hard-coded gold amounts, bonus tags and prices into the labels. onCheckGold then grays out each
 * pack button the current cash cannot pay for and disables its collider, and onUpdateFromLayer
 * repeats that check every frame. Each onButtonNN opens a yes/no box built from label text 14 with
 * the price and gold labels. When the player answers yes, its onButtonNNCK callback subtracts the
 * cash and adds the gold in SaveInfomation. The prices appear as separate literals in the labels,
 * the callbacks and onCheckGold.
 */
using UnityEngine;
using rennotia;

public class E_GoldshopUI : Entity
{
		/// <summary>
		/// Gold amounts for the seven packs, filled in by onStart and shown in the confirmation
		/// text.
		/// </summary>
		[SerializeField] private UILabel vGoldText1;
		[SerializeField] private UILabel vGoldText2;
		[SerializeField] private UILabel vGoldText3;
		[SerializeField] private UILabel vGoldText4;
		[SerializeField] private UILabel vGoldText5;
		[SerializeField] private UILabel vGoldText6;
		[SerializeField] private UILabel vGoldText7;

		/// <summary>
		/// Bonus tags per pack. Pack 1 gets a single space instead of a tag.
		/// </summary>
		[SerializeField] private UILabel vGoldDesc1;
		[SerializeField] private UILabel vGoldDesc2;
		[SerializeField] private UILabel vGoldDesc3;
		[SerializeField] private UILabel vGoldDesc4;
		[SerializeField] private UILabel vGoldDesc5;
		[SerializeField] private UILabel vGoldDesc6;
		[SerializeField] private UILabel vGoldDesc7;

		/// <summary>
		/// Price labels. Their text also feeds the confirmation message.
		/// </summary>
		[SerializeField] private UILabel vGoldCash1;
		[SerializeField] private UILabel vGoldCash2;
		[SerializeField] private UILabel vGoldCash3;
		[SerializeField] private UILabel vGoldCash4;
		[SerializeField] private UILabel vGoldCash5;
		[SerializeField] private UILabel vGoldCash6;
		[SerializeField] private UILabel vGoldCash7;

		/// <summary>
		/// Pack buttons whose gray level and BoxCollider2D are changed by onCheckGold.
		/// </summary>
		[SerializeField] private UISprite vCashButton1;
		[SerializeField] private UISprite vCashButton2;
		[SerializeField] private UISprite vCashButton3;
		[SerializeField] private UISprite vCashButton4;
		[SerializeField] private UISprite vCashButton5;
		[SerializeField] private UISprite vCashButton6;
		[SerializeField] private UISprite vCashButton7;

		public E_GoldshopUI( ) : base ( ) { }

		public override void init( )
		{
			base.init( );
			vType = define.EntityType.goldshopui;
		    // Every pack button starts grayed at init, before onStart runs the affordability
		    // check.
		    vCashButton1.GrayScale(true);
		    vCashButton2.GrayScale(true);
		    vCashButton3.GrayScale(true);
		    vCashButton4.GrayScale(true);
		    vCashButton5.GrayScale(true);
		    vCashButton6.GrayScale(true);
		    vCashButton7.GrayScale(true);
		}

		public override void pushGameData( )
		{
			base.pushGameData( );
			// Subscribes to save-data changes. removeGameData disconnects the same data type.
			conectGameData( define.GameDataType.SaveInfomation );
		}

		public override void removeGameData( )
		{ 
			base.removeGameData( );
			disconectGameData( define.GameDataType.SaveInfomation ); 
		}
		
		public override void enterLayer( )		
		{ 
			base.enterLayer( ); 
			onStart();
		}

		public override void outLayer( )
		{ 
			base.outLayer( ); 
			onFinish() ;
		}

		public override void setLayer ( ) 
		{ 
			base.setLayer ( ); 
		}

		public override bool onBackPressed()
		{
			// Handles Back only while the object is active and attached under a parent. Returning
			// false reports the press as unhandled.
			if (gameObject.activeSelf && null != gameObject.transform.parent)
			{
				onPressedExit();
				return true;
			}
			return false;
		}

	
		public void onStart() 
		{ 
		    // These texts must match the literals in the onButtonNNCK callbacks and the
		    // onCheckGold thresholds. Changing one set alone makes the dialog disagree with the
		    // actual transaction.
		    vGoldText1.text = "5000";
		    vGoldText2.text = "15000";
		    vGoldText3.text = "35000";
		    vGoldText4.text = "55000";
		    vGoldText5.text = "160000";
		    vGoldText6.text = "240000";
		    vGoldText7.text = "500000";

		    vGoldDesc1.text = " ";
		    vGoldDesc2.text = "+20%";
		    vGoldDesc3.text = "+40%";
		    vGoldDesc4.text = "+60%";
		    vGoldDesc5.text = "+80%";
		    vGoldDesc6.text = "+90%";
		    vGoldDesc7.text = "+100%";

		    vGoldCash1.text = "20";
		    vGoldCash2.text = "50";
		    vGoldCash3.text = "100";
		    vGoldCash4.text = "200";
		    vGoldCash5.text = "350";
		    vGoldCash6.text = "500";
		    vGoldCash7.text = "1000";

            // Runs after the labels are set so the buttons reflect the current cash on entry.
            onCheckGold();

		}
		
		public void onFinish() { }

		public override void OnEnable() { }
		public override void OnDisable() { }

		public void onPressedExit() 		
		{ 
			SingletonObject<LayerMgr>.instance.remove( this );
		    SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");

		}

        public void onButton01()
        {
            // Text 14 is formatted with the price first and the gold amount second, here 20 and
            // 5000.
            E_YesOrNoBox.create(string.Empty, global::sFunction.toString(global::sFunction.onLabelLoadText(14), vGoldCash1.text, vGoldText1.text), onButton01CK);
        }

        public void onButton01CK(bool _value)
        {
            // On yes, 20 cash becomes 5000 gold in the shared SaveInfomation object. This method
            // makes no onSave call.
            if (_value)
            {
                SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                vSaveInfomation.cash -= 20;
                vSaveInfomation.gold += 5000;
            }
            else
            {

            }
        }

        public void onButton02()
        {
            E_YesOrNoBox.create(string.Empty, global::sFunction.toString(global::sFunction.onLabelLoadText(14), vGoldCash2.text, vGoldText2.text), onButton02CK);
        }

        public void onButton02CK(bool _value)
        {
            if (_value)
            {
                // Pack 2 takes 50 cash and adds 15000 gold, matching its labels.
                SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                vSaveInfomation.cash -= 50;
                vSaveInfomation.gold += 15000;
            }
            else
            {

            }
        }

        public void onButton03()
        {
            E_YesOrNoBox.create(string.Empty, global::sFunction.toString(global::sFunction.onLabelLoadText(14), vGoldCash3.text, vGoldText3.text), onButton03CK);
        }

        public void onButton03CK(bool _value)
        {
            if (_value)
            {
                // Pack 3 takes 100 cash and adds 35000 gold.
                SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                vSaveInfomation.cash -= 100;
                vSaveInfomation.gold += 35000;
            }
            else
            {

            }
        }

        public void onButton04()
        {
            E_YesOrNoBox.create(string.Empty, global::sFunction.toString(global::sFunction.onLabelLoadText(14), vGoldCash4.text, vGoldText4.text), onButton04CK);
        }

        public void onButton04CK(bool _value)
        {
            if (_value)
            {
                // Pack 4 takes 200 cash and adds 55000 gold.
                SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                vSaveInfomation.cash -= 200;
                vSaveInfomation.gold += 55000;
            }
            else
            {

            }
        }

        public void onButton05()
        {
            E_YesOrNoBox.create(string.Empty, global::sFunction.toString(global::sFunction.onLabelLoadText(14), vGoldCash5.text, vGoldText5.text), onButton05CK);
        }

        public void onButton05CK(bool _value)
        {
            if (_value)
            {
                // Pack 5 takes 350 cash and adds 160000 gold.
                SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                vSaveInfomation.cash -= 350;
                vSaveInfomation.gold += 160000;
            }
            else
            {

            }
        }

        public void onButton06()
        {
            E_YesOrNoBox.create(string.Empty, global::sFunction.toString(global::sFunction.onLabelLoadText(14), vGoldCash6.text, vGoldText6.text), onButton06CK);
        }

        public void onButton06CK(bool _value)
        {
            if (_value)
            {
                // Pack 6 takes 500 cash and adds 240000 gold.
                SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                vSaveInfomation.cash -= 500;
                vSaveInfomation.gold += 240000;
            }
            else
            {

            }
        }

        public void onButton07()
        {
            E_YesOrNoBox.create(string.Empty, global::sFunction.toString(global::sFunction.onLabelLoadText(14), vGoldCash7.text, vGoldText7.text), onButton07CK);
        }

        public void onButton07CK(bool _value)
        {
            if (_value)
            {
                // Pack 7 takes 1000 cash and adds 500000 gold.
                SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                vSaveInfomation.cash -= 1000;
                vSaveInfomation.gold += 500000;
            }
            else
            {

            }
        }

        public void onCheckGold()
        {
            SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            // Each threshold is checked on its own. With cash 60, packs 3 through 7 are grayed and
            // disabled, while packs 1 and 2 stay as they were. The thresholds are the same prices
            // the callbacks subtract.
            if (vSaveInfomation.cash < 20)
            {
                vCashButton1.GrayScale(1.0f);
                // Disabling the collider blocks clicks on the pack, not just its look.
                var collider = vCashButton1.gameObject.GetComponent<BoxCollider2D>();
                collider.enabled = false;
            }
            if (vSaveInfomation.cash < 50)
            {
                vCashButton2.GrayScale(1.0f);
                var collider = vCashButton2.gameObject.GetComponent<BoxCollider2D>();
                collider.enabled = false;
            }
            if (vSaveInfomation.cash < 100)
            {
                vCashButton3.GrayScale(1.0f);
                var collider = vCashButton3.gameObject.GetComponent<BoxCollider2D>();
                collider.enabled = false;
            }
            if (vSaveInfomation.cash < 200)
            {
                vCashButton4.GrayScale(1.0f);
                var collider = vCashButton4.gameObject.GetComponent<BoxCollider2D>();
                collider.enabled = false;
            }
            if (vSaveInfomation.cash < 350)
            {
                vCashButton5.GrayScale(1.0f);
                var collider = vCashButton5.gameObject.GetComponent<BoxCollider2D>();
                collider.enabled = false;
            }
            if (vSaveInfomation.cash < 500)
            {
                vCashButton6.GrayScale(1.0f);
                var collider = vCashButton6.gameObject.GetComponent<BoxCollider2D>();
                collider.enabled = false;
            }
            if (vSaveInfomation.cash < 1000)
            {
                vCashButton7.GrayScale(1.0f);
                var collider = vCashButton7.gameObject.GetComponent<BoxCollider2D>();
                collider.enabled = false;
            }
        }

        public override void onUpdateFromLayer()
		{
            // Rechecks affordability every frame, so a purchase that lowers cash grays out packs
            // on the next update.
            onCheckGold();
        }

		public override void onLateUpdateFromLayer()
		{

		}

		#region 인터페이스
		/// <summary>
		/// Only the SaveInfomation case is matched, and it changes no state. Affordability is
		/// refreshed by onUpdateFromLayer instead.
		/// </summary>
		public void readFromDataInfomation( GameData _GameData )
		{
			switch ( _GameData.p_DataType )
			{ 
				case define.GameDataType.SaveInfomation :
				{
					SaveInfomation vSaveInfomation	= _GameData as SaveInfomation; 
				}
					break;
			}
		}
		
		/// <summary>
		/// Like the read path, a save-data update leaves the labels and buttons untouched here.
		/// </summary>
		public void updateFromDataInfomation( GameData _GameData )
		{
			switch ( _GameData.p_DataType )
			{ 
				case define.GameDataType.SaveInfomation :
				{
					SaveInfomation vSaveInfomation	= _GameData as SaveInfomation; 
				}
					break;
			}
		}
		#endregion			

}
