/*
 * Enumerations classify items: weapon models, sub-item kinds in numbered bands, broad categories,
 * misc kinds and bit-flag weapon attributes.
 */
using UnityEngine;
using System;

namespace Melrotor
{
	public enum WeaponType
	{
		MK108G,
		RO88,
		Detoc,
		MPx3,
		Plasma01,
		CoreD,
	}


	public enum SubItemType {
		None = -1,

		// 무기 아이템
		MK108G,		RO88,		Detoc,
		MPx3,		Plasma,		CoreD,

		/// <summary>
		/// Weapons take values 0 to 5, armor 10, and misc items count up from 20.
		/// </summary>
		Plate = 10,	 	// 방어구

		Laser = 20,     // 기타 아이템
		Radar,
		ScrapeX,
		Frame,
		Storage
	}

	public enum ItemType {
		Weapon, Armor, Misc,
	}

	public enum MiscType {
		Laser, Radar, ScrapeX, Frame, Storage
	}

	[Flags]
	public enum WeaponAttribute {
		NONE        = 0,
		DUAL_WIELD  = 1 << 0,		// 듀얼웨폰
	}
}
