/*
 * Pooled floating damage number that appears above a monster, rises, grows and fades out, then
 * goes back to the pool. create pops an instance from the "ingame"/"damageui" pool, onParser
 * places and styles it, and the instance is pushed to LayerMgr. Entering the layer starts a 0.3
 * timer that calls onFinish when it expires. onFinish removes the number from the layer and resets
 * its state, and outLayer pushes it back to the pool.
 */
using UnityEngine;
using Spine;
using global;
using define;

public class E_DamageUI : Entity
{
	//____________________________________________________________________________________
	// Field
	//____________________________________________________________________________________
	#region Field

	private E_Monster vMonster;
	private float vDamage = 0.0f;
	private utillity.Timer vTimer = new utillity.Timer();
	/// <summary>
	/// Font size set by the current style; the growth in onUpdateFromLayer stops 30 points above
	/// it.
	/// </summary>
	private int vDamageTextDefalutFontSize = 0;
	private int vIdx = 0;

	[SerializeField]
	private UILabel vDamageText;

	private Vector3 vPos = Vector3.zero;
	private Vector3 vAddPos = Vector3.zero;
	/// <summary>
	/// Label color recorded before styling, so that onFinish can undo the orange tint of styles 1
	/// and 2.
	/// </summary>
	private Color vDamageTextDefalutColor = Color.white;
	#endregion

	//____________________________________________________________________________________
	// Function
	//____________________________________________________________________________________	
	#region Function
	public override void init()
	{
		vType = EntityType.damageui;
		base.init();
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
		this.onStart();
	}

	public override void outLayer()
	{
		base.outLayer();
		E_GameResourceMgr.gGameResourceMgr.push("ingame", "damageui", this);
	}

	public override void setLayer()
	{
		base.setLayer();
	}

	void onStart()
	{
		vTimer.onStartTimer(0.3f, onFinish);
	}

	void onFinish()
	{
		this.useLayer = false;
		SingletonObject<LayerMgr>.instance.remove(this);

		// Restores the recorded color and clears the rise offset, so the next pooled use starts
		// from its own position.
		this.vDamageText.color = vDamageTextDefalutColor;
		this.vAddPos = Vector3.zero;
		this.vIdx = 0;
	}

	public void onParser(int _idx, float _damage, Entity _target)
	{
		this.transform.position = _target.transform.position;
		this.transform.rotation = Quaternion.identity;
		this.vPos = this.transform.position;
		this.vMonster = _target.GetComponent<E_Monster>();
		// The number starts half the monster's rendered height above the monster's position.
		this.vPos.y = this.transform.position.y + (this.vMonster.animator.rendererBounds.size.y * 0.5f);

		this.vDamage = _damage;
		this.vDamageText.alpha = 1.0f;
		// Read before the switch below tints the label, so it records the label's untinted color.
		this.vDamageTextDefalutColor = this.vDamageText.color;
		this.vIdx = _idx;

		// Damage is rounded down before it is shown: 12.9 is displayed as 12.
		int loDamage = Mathf.FloorToInt(vDamage);
		this.vDamageText.text = global.sFunction.toString("{0}", loDamage);
		// The style index sets the look: 0 uses 20 points in the label's own color, 1 uses 30
		// points and 2 uses 40 points, both in orange. Any other index keeps the current size and
		// color.
		switch(_idx)
		{
		case  0: 
			this.vDamageText.fontSize = 20; 
			this.vDamageTextDefalutFontSize = this.vDamageText.fontSize;
				break;
		case  1: 
			this.vDamageText.fontSize = 30;  
			this.vDamageTextDefalutFontSize = this.vDamageText.fontSize;
			this.vDamageText.color = new Color(0.99f, 0.44f, 0.19f);
			break;
		case  2: 
			this.vDamageText.fontSize = 40; 
			this.vDamageTextDefalutFontSize = this.vDamageText.fontSize;
			this.vDamageText.color = new Color(0.99f, 0.44f, 0.19f);
			break;
		}
	}

	public void doReturn()
	{
		this.onFinish();
	}

	public override void onUpdateFromLayer()
	{
		// Advances the lifetime timer, which calls onFinish after 0.3.
		this.vTimer.updateTimer(sFunction.worldTime);
		if (null != this.vMonster)
		{
			Vector3 pos = this.transform.position;
			pos = this.vPos + this.vAddPos;
			this.transform.position = pos;

			// On each update the label rises 0.025, grows by 2 points until it is 30 above its
			// starting size, and loses 0.025 alpha. A style-1 label grows from 30 to 60 over 15
			// updates and is fully transparent after 40 updates.
			this.vAddPos.y += 0.025f;

			if (this.vDamageTextDefalutFontSize + 30 > this.vDamageText.fontSize)
			{
				this.vDamageText.fontSize += 2;
			}

			this.vDamageText.alpha -= 0.025f;
		}
	}

	public override void onLateUpdateFromLayer()
	{
		this.yAxisSort();
	}

	/// <summary>
	/// Returns null when the pool gives nothing. Otherwise the instance is set up before it is
	/// pushed to LayerMgr.
	/// </summary>
	public static E_DamageUI create(int _idx, float _damage, Entity _target)
	{
		E_DamageUI loT_DamageUI = E_GameResourceMgr.gGameResourceMgr.pop<E_DamageUI>("ingame", "damageui");
		if (null == loT_DamageUI)
			return null;

		loT_DamageUI.onParser(_idx, _damage, _target);
		loT_DamageUI.p_isLockTransform = false;
		SingletonObject<LayerMgr>.instance.push(loT_DamageUI);
		return loT_DamageUI;
	}
	#endregion
}
