/*
 * Stand-in for the fog types of the Dynamic Fog & Mist asset.
 */
namespace DynamicFogAndMist
{
    public enum FOG_TYPE
    {
        DesktopFogPlusWithSkyHaze,
        MobileFogSimple,
        MobileFogBasic,
        MobileFogOrthogonal,
        DesktopFogPlusOrthogonal,
    }
}
