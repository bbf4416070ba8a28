/*
 * Defines banner position and size options and the shapes of banner event callbacks.
 */
using AOT;
using UnityEngine;

namespace AudienceNetwork
{
    /// <summary>
    /// CUSTOM is 0, so an unassigned AdPosition field defaults to it, as an unassigned AdSize
    /// defaults to BANNER_HEIGHT_50.
    /// </summary>
    public enum AdPosition
    {
        CUSTOM = 0,
        TOP,
        BOTTOM
    }
    public enum AdSize
    {
        BANNER_HEIGHT_50 = 0,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }
	
    public delegate void FBAdViewBridgeCallback();
	public delegate void FBAdViewBridgeErrorCallback(string error);
	internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
	internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
