/*
 * Configures the camera for a screen by switching it to pixel coordinates and then calling an
 * optional hook. It can also return the camera to the origin with no velocity. The one-argument
 * setup forwards a default size of 1920 by 1080 to the fuller overload. The CustomSetupCamera and
 * CustomResetCamera hooks run after the built-in steps, and calls to them do nothing unless
 * another part of the partial class supplies a body.
 */
using System;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Object = System.Object;

namespace ToJam10
{
	/// <summary>
	/// A static class whose purpose is to set up the coordinate system to behave the way you
	/// want it to behave.
	/// </summary>
	internal static partial class CameraSetup
	{
	    
	    /// <summary>
	    /// Runs after UsePixelCoordinates, so a body given here can override that setting.
	    /// </summary>
	    static partial void CustomSetupCamera(Camera cameraToSetUp, GraphicsDeviceManager graphicsDeviceManager);

	    internal static void SetupCamera(Camera cameraToSetUp, GraphicsDeviceManager graphicsDeviceManager)
	    {
	        SetupCamera(cameraToSetUp, graphicsDeviceManager, 1920, 1080);
	    }


	    internal static void SetupCamera(Camera cameraToSetUp, GraphicsDeviceManager graphicsDeviceManager, int width, int height)
	    {
	        
	        cameraToSetUp.UsePixelCoordinates();
	        CustomSetupCamera(cameraToSetUp, graphicsDeviceManager);
	    }


	    internal static void ResetCamera(Camera cameraToReset)
	    {
	        cameraToReset.X = 0;
	        cameraToReset.Y = 0;
	        cameraToReset.XVelocity = 0;
	        cameraToReset.YVelocity = 0;
	        // The hook runs last and sees the camera already zeroed.
	        CustomResetCamera(cameraToReset);
	        
	        
	    }

	    static partial void CustomResetCamera(Camera cameraToReset);

	}

}
