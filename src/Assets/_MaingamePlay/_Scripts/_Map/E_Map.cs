/*
 * Scrolls the map background and plays a looping lightning flicker. enterLayer sets up the scroll
 * container with this entity as its IMapConnect and starts the first lightning step.
 * onUpdateFromLayer then advances both the scroll and the lightning timer from world time. Each
 * lightning step re-arms the one shared timer with the next step, and the last step leads back to
 * the first.
 */
using UnityEngine;
using System;

public class E_Map : Entity, IMapConnect {
	[SerializeField]
	private SpriteContainVScroll2D vSpriteContainVScroll2D;
	[SerializeField]
	private Sprite					vMapBG;

	private utillity.Timer vLightningTimer = new utillity.Timer();

	public E_Map() : base() {
	}

	public override void init() {
		base.init();

		vType = define.EntityType.map;
	}

	public override void pushGameData() {
		base.pushGameData();
	}

	public override void removeGameData() {
		base.removeGameData();
	}

	public override void enterLayer() {
		base.enterLayer();
		onStart();
	}

	public override void outLayer() {
		base.outLayer();
	}

	public override void setLayer() {
		base.setLayer();
	}

	public Vector3[] screenArea {
		get {
			// Passes through the scroll container's corner points.
			return vSpriteContainVScroll2D.screenConner;
		}
	}

	private void onStart() {
		Rect lScreenRect = global.sFunction.worldRect();

		// The offset and callback target are set before the container's onStart runs.
		vSpriteContainVScroll2D.p_Offset = global.sFunction.toVector2(0, 0);
		vSpriteContainVScroll2D.mapConnect = this;
		vSpriteContainVScroll2D.onStart();

		onStartBolts1();
	}

	private void onFinish() {
	}

	private void onStartBolts1() {
		// A random 7 to 12 second calm at intensity 1.0 comes before each flash; the flash steps
		// then take 0.05 + 0.05 + 0.1 + 0.05 + 0.05 = 0.3 seconds before returning here.
		vLightningTimer.onStartTimer(UnityEngine.Random.Range(7.0f, 12.0f), onStartBolts2);
		setIntensity(1.0f, true);
	}
	private void onStartBolts2() {
		vLightningTimer.onStartTimer(0.05f, onStartBolts3);
		setIntensity(0.5f, true);
	}
	private void onStartBolts3() {
		vLightningTimer.onStartTimer(0.05f, onStartBolts4);
		setIntensity(1.5f, true);

		SingletonObject<SoundMgr>.instance.playEffectFromUI("lighting");
	}
	private void onStartBolts4() {
		vLightningTimer.onStartTimer(0.1f, onStartBolts5);
		setIntensity(1.0f, true);
	}
	private void onStartBolts5() {
		vLightningTimer.onStartTimer(0.05f, onStartBolts6);
		setIntensity(0.75f, true);
	}
	private void onStartBolts6() {
		vLightningTimer.onStartTimer(0.05f, onStartBolts1);
		setIntensity(2.5f, true);

		SingletonObject<SoundMgr>.instance.playEffectFromUI("lighting");
	}

	private void onUpdateBolts(float _deltaTime) {
		vLightningTimer.updateTimer(_deltaTime);
	}

	//inheritance

	public override void onUpdateFromLayer() {
		if (null != vSpriteContainVScroll2D) {
			// The scroll step is world time scaled by gMapSpeed and gJumpTime, so a zero in either
			// stops the scroll while the lightning keeps running on unscaled world time.
			vSpriteContainVScroll2D.onUpdateMove(global.sFunction.worldTime * global.sValue.gMapSpeed * global.sValue.gJumpTime);
		}
		onUpdateBolts(global.sFunction.worldTime);
	}

	public override void onLateUpdateFromLayer() {
	}

	public bool hideToView(SpriteRenderer _frontRenderer, SpriteRenderer _spriteRenderer, SpriteContainVScroll2D _scroll, float _dir) {
		// Each tile that scrolls out of view gets the map background sprite; both callbacks always
		// return true.
		_spriteRenderer.sprite = vMapBG;
		return true;
	}

	public bool viewToHide(SpriteRenderer _frontRenderer, SpriteRenderer _spriteRenderer, SpriteContainVScroll2D _scroll, float _dir) {
		return true;
	}
}
