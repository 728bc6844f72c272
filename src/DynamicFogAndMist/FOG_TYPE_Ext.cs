/*
 * Extension predicate on FOG_TYPE: isPlus returns true for exactly five listed fog variants and
 * false for every other value.
 */
namespace DynamicFogAndMist {
    internal static class FOG_TYPE_Ext
    {
        public static bool isPlus(this FOG_TYPE fogType)
        {
            return fogType == FOG_TYPE.DesktopFogPlusWithSkyHaze ||
            	 fogType == FOG_TYPE.MobileFogSimple ||
            	 fogType == FOG_TYPE.MobileFogBasic ||
            	 fogType == FOG_TYPE.MobileFogOrthogonal ||
            	 fogType == FOG_TYPE.DesktopFogPlusOrthogonal;
        }
    }
}
