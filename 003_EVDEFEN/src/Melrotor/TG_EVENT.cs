/*
 * String constants label two scrap categories and other products.
 */
namespace Melrotor
{
	public static class TG_EVENT
	{
		public const string TG_SCRAP_MECHANICAL = "Mechanical";
		public const string TG_SCRAP_ELECTRICAL = "Electrical";
		public const string TG_OTHER_PRODUCT = "Other";
	};
}
