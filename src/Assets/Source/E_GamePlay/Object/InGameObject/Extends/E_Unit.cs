/*
 * Builds a runtime unit from a saved unit record by looking up its static unit, unit type and
 * collider data by index. onLoad must return true before colliderCenter or colliderSize is read,
 * since the collider is assigned only there.
 */
using UnityEngine;



namespace extends
{
	public class Unit
	{
		public Unit()
		{
		}

		/*비저장 데이터*/

		private staticData.UnitCollider vCollider;
		private staticData.UnitType vUnitType;
		private staticData.Units vUnit;
		public staticData.Units unit { get{ return vUnit; } }

		private SaveInfomation.Unit vSaveUnit;
		public SaveInfomation.Unit saveUnit { get{ return vSaveUnit; } }

		public string category { get; set; }
		public string code { get; set; }

		public bool onLoad(SaveInfomation.Unit _unit)
		{
			if ( _unit == null)
				return false;

			StaticDataInfomation sdi = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
			vSaveUnit = _unit;

			vUnit = sdi.units.get(vSaveUnit.unitIdx);
			vUnitType = sdi.unitTypes.get(vUnit.typeIdx);
			vCollider = sdi.unitColliders.get(vSaveUnit.unitIdx );

			category = sFunction.toString("unit");
			// Zero-pads the type index to five digits, so with standard formatting type idx 42
			// becomes "00042".
			code = sFunction.toString("{0:D5}", vUnitType.idx);
			return true;
		}

		public string colliderCenter
		{
			get
			{
				return vCollider.center;
			}
		}

		public string colliderSize
		{
			get
			{
				return vCollider.size;
			}
		}
	}
}
