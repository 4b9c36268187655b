/*
 * Shows up to four active item icons: it picks the root layout matching how many items are on and
 * fills that layout's sprites in the fixed order magnet, through, jump, gold double.
 */
using UnityEngine;

public class ItemIconView : MonoBehaviour
{
	[SerializeField]
	private UIWidget[] 		vRootItemIcons;
	[SerializeField]
	private UISprite		vCount1Icon;
	[SerializeField]
	private UISprite[]		vCount2Icons;
	[SerializeField]
	private UISprite[]		vCount3Icons;
	[SerializeField]
	private UISprite[]		vCount4Icons;


	public ItemIconView()
	{
		
	}

	public void onParser(bool _isMagnet, bool _isThrough, bool _isJump, bool _isGoldDouble)
	{
		// Starting at -1, the count ends as the number of active items minus one, from -1 to 3,
		// which serves as both the root index to show and the switch case.
		int iCount = -1;

		if(_isMagnet)
		{
			iCount += 1;
		}
		if(_isThrough)
		{
			iCount += 1;
		}
		if(_isJump)
		{
			iCount += 1;
		}
		if(_isGoldDouble)
		{
			iCount += 1;
		}

		for(int i = 0; i < vRootItemIcons.Length; ++i)
		{
			UIWidget item 		= vRootItemIcons[i];
			// With no active item the count is -1 and every root is hidden.
			item.gameObject.SetActive(i == iCount);
		}


		switch(iCount)
		{
		case 0:
			if(_isMagnet)
			{
				onLoadMagnet(vCount1Icon);
			}
			if(_isThrough)
			{
				onLoadThrough(vCount1Icon);
			}
			if(_isJump)
			{
				onLoadJump(vCount1Icon);
			}
			if(_isGoldDouble)
			{
				onLoadGoldDouble(vCount1Icon);
			}
			break;
		case 1:
			// Slots fill in flag order: with through and gold double on, case 1 gives the first of
			// vCount2Icons the through sprite and the second the gold double one.
			int iCount2 = 0;
			if(_isMagnet && iCount2 <= iCount)
			{
				onLoadMagnet(vCount2Icons[iCount2]);
				iCount2 += 1;
			}

			if(_isThrough && iCount2 <= iCount)
			{
				onLoadThrough(vCount2Icons[iCount2]);
				iCount2 += 1;
			}

			if(_isJump && iCount2 <= iCount)
			{
				onLoadJump(vCount2Icons[iCount2]);
				iCount2 += 1;
			}

			if(_isGoldDouble && iCount2 <= iCount)
			{
				onLoadGoldDouble(vCount2Icons[iCount2]);
				iCount2 += 1;
			}
			break;
		case 2:
			int iCount3 = 0;
			if(_isMagnet && iCount3 <= iCount)
			{
				onLoadMagnet(vCount3Icons[iCount3]);
				iCount3 += 1;
			}

			if(_isThrough && iCount3 <= iCount)
			{
				onLoadThrough(vCount3Icons[iCount3]);
				iCount3 += 1;
			}

			if(_isJump && iCount3 <= iCount)
			{
				onLoadJump(vCount3Icons[iCount3]);
				iCount3 += 1;
			}

			if(_isGoldDouble && iCount3 <= iCount)
			{
				onLoadGoldDouble(vCount3Icons[iCount3]);
				iCount3 += 1;
			}
			break;
		case 3:
			int iCount4 = 0;
			if(_isMagnet && iCount4 <= iCount)
			{
				onLoadMagnet(vCount4Icons[iCount4]);
				iCount4 += 1;
			}

			if(_isThrough && iCount4 <= iCount)
			{
				onLoadThrough(vCount4Icons[iCount4]);
				iCount4 += 1;
			}

			if(_isJump && iCount4 <= iCount)
			{
				onLoadJump(vCount4Icons[iCount4]);
				iCount4 += 1;
			}

			if(_isGoldDouble && iCount4 <= iCount)
			{
				onLoadGoldDouble(vCount4Icons[iCount4]);
				iCount4 += 1;
			}
			break;
		}
	}

	/// <summary>
	/// Each helper sets one fixed sprite name on the given sprite.
	/// </summary>
	void onLoadMagnet(UISprite _sprite)
	{
		_sprite.spriteName = "icon_01";
	}

	void onLoadThrough(UISprite _sprite)
	{
		_sprite.spriteName = "icon_02";
	}

	void onLoadJump(UISprite _sprite)
	{
		_sprite.spriteName = "icon_03";
	}

	void onLoadGoldDouble(UISprite _sprite)
	{
		_sprite.spriteName = "icon_09";
	}
}
