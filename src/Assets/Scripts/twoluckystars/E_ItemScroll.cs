/*
 * Feeds the static advertising items into a recycled scroll list. onLoadEmptyItem loads 20 slot
 * prefabs into the pool, then collects every advertising item except idx 0, 1, 100 and 101, in
 * enumeration order, and sets the line count to how many remain. When the scroll shows or hides a
 * line, enterItem binds the matching item to its slot through onParser and outItem releases it
 * through onFinish.
 */
using UnityEngine;

using define;
using rennotia;
using utillity;


public class E_ItemScroll : EntityScroll {

	private E_GamestartUI		vGamestartUI	= null;
	
	private Vector<staticData.advertisingItem>		vItems		= new Vector<staticData.advertisingItem>();
	
	public override void init () {
		vType = EntityType.itemscroll;

		base.init ();
	}

	public override void pushGameData()
	{	
		base.pushGameData ();
	}
	
	public override void removeGameData()
	{	
		base.removeGameData ();
	}
	public override void enterLayer () {
		base.enterLayer();
		onStart ();
	}
	
	public override void outLayer () {
		base.outLayer ();
	}
	
	public void pressedClose()
	{
	}
	
	/// <summary>
	/// _index maps directly into vItems, and pooled slots without an E_ItemInfoSlot component are
	/// skipped.
	/// </summary>
	protected override void enterItem (int _index, EntityScrollSlot _item)
	{
		staticData.advertisingItem	item	= vItems.get(_index);
		
		E_ItemInfoSlot		slot	= _item.GetComponent<E_ItemInfoSlot>();
		
		if(null != slot)
		{
			slot.onParser(item);
		}
	}
	
	protected override void outItem(int _index, EntityScrollSlot _item)
	{
		staticData.advertisingItem	item	= vItems.get(_index);
		
		E_ItemInfoSlot		slot	= _item.GetComponent<E_ItemInfoSlot>();
		
		if(null != slot)
		{
			slot.onFinish();
		}
	}

	protected override void onLoadEmptyItem () {
		
		// The pool size is fixed at 20 whatever the item count.
		for(int i = 0; i < 20; ++i) {
			GameObject	slotObject	= SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject> (string.Empty, "game", "iteminfoslot", false);				

			EntityScrollSlot	slot		= slotObject.GetComponent<EntityScrollSlot>();

			pushItem(slot);
		}
		
		StaticDataInfomation	data	= SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);
		
		var iter	= data.advertisingItems.enumerator;
		
		while(iter.MoveNext())
		{
			var v	= iter.Current;
			
			// These four idx values are left out of the list.
			if(0 == v.Value.idx)
				continue ;
			
			if(1 == v.Value.idx)
				continue ;
			
			if(100 == v.Value.idx)
				continue ;
			
			if(101 == v.Value.idx)
				continue ;
			
			vItems.push(v.Value);
		}
		
		// The line count equals the number of kept items, which bounds the indexes passed to
		// enterItem and outItem.
		p_MaxLine	= vItems.count;
	}
	
	private void setGamestartUI()
	{
		// Caches the first gamestartui entity, or null when the lookup yields no E_GamestartUI.
		Vector<Entity> vec = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.gamestartui);
		
		vGamestartUI	= vec.get( 0 ) as E_GamestartUI;
	}
	
	private void onStart()
	{
		
		
	}
	
	private void onFinish()
	{
		

	}
		
}
