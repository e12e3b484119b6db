using UnityEngine;

/// <summary>
/// Provides the ScreenPlacement extensions for GameObjects and Transforms
/// throughout the app
/// </summary>
public static class ScreenPlacementExtension {

	// The public functions include a target; if camera reference is not provided, it will try to reference the camera tagged as "MainCamera"

	//-------------------------------Overrides for GameObjects
	public static void ScreenPlacement(this GameObject target, ScreenPosition position){
		// Camera.main is the first enabled camera tagged "MainCamera"; with none it is null, and
		// placement throws when it reads the camera's transform.
		target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
	}	
		
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera){
		target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
	}	
		
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge){
		target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
	}
		
	//-------------------------------Overrides for transforms
	public static void ScreenPlacement(this Transform target, ScreenPosition position){
		target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);	
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera){
		target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge){
		target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);	
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
	}

	//-------------------------------The private function that does the work
	/// <summary>
	/// Use an enum to place an object on the screen relative to the screen and camera variables
	/// </summary>
	/// <param name="target">The transform being placed</param>
	/// <param name="position">The desired position on the screen</param>
	/// <param name="pixelsFromEdge">For placement when the position require edges, the desired pixels from the edge of the screen</param>
	/// <param name="renderingCamera">The camera that renders the target transform--the one that will translate screen pixels to world units</param>
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		Vector3 worldPoint = Vector3.zero; // If the position is outside our switch statement enumeration scope, we will at least have a zero vector
		
		//The Z-Distance will be the default distance from the camera less whatever the z-position of the target already is
		float zDistance = (-renderingCamera.transform.position.z) + target.position.z;
		// With an unrotated camera at z -10 and the target at z 2, zDistance is 12 and the point
		// lands back at z 2, so the target keeps its depth. Screen.width/2 is integer division: a
		// width of 1081 gives 540.
		switch (position) {
			case ScreenPosition.UpperLeft:
				// pixelsFromEdge counts inward from the named edges: x from the left, y down from
				// the top.
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(0 + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.UpperMiddle:
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.UpperRight:
				// On right-hand positions x is subtracted, so a positive x still moves the target
				// inward from the right edge.
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.Left:
				// On the middle row y is subtracted, so a positive y puts the target below the
				// centre line.
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(0 + pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.Middle:
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.Right:
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.LowerLeft:
				// Lower positions add y, measuring upward from the bottom edge.
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(0 + pixelsFromEdge.x, 0 + pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.LowerMiddle:
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x, 0 + pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.LowerRight:
				worldPoint = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, 0 + pixelsFromEdge.y, zDistance));
				break;	
		}
		// Replaces x, y and z of the world position; rotation and scale are untouched.
		target.transform.position = worldPoint;
	}	
}
