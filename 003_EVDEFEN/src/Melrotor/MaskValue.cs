/*
 * Bit flags, one per boss kill, combine into a single integer mask, where zero means no kill is
 * recorded.
 */
using UnityEngine;

namespace Melrotor
{
	[System.Flags]
	public enum MaskValue
	{
		NO_MASK_VALUE					= 0,
		FB_SPIDER_BOSS_KILLED			= 1 << 0,
		FB_OVERSEER_BOSS_KILLED			= 1 << 1,
		FB_HUMANOID_BOSS_KILLED			= 1 << 2,
		FB_MK5_SENTRY_BOSS_KILLED		= 1 << 3,
		FB_AI_FRAGMENT_BOSS_KILLED		= 1 << 4,
	}

}
