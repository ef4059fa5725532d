/*
 * Letterboxes or pillarboxes the attached camera so its viewport keeps a 1334:750 aspect ratio,
 * set once in Start; the Camera is looked up lazily and cached.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class AppCameraSetting : MonoBehaviour
{
	private const float TargetWidth = 1334f;

	private const float TargetHeight = 750f;

	private Camera cachedCamera;

	public Camera FullScreenCamera
	{
		get
		{
			if ((UnityEngine.Object)this.cachedCamera == (UnityEngine.Object)null)
			{
				this.cachedCamera = base.GetComponent<Camera>();
			}
			return this.cachedCamera;
		}
	}

	public Camera GetCachedCamera()
	{
		if ((UnityEngine.Object)this.cachedCamera == (UnityEngine.Object)null)
		{
			this.cachedCamera = base.GetComponent<Camera>();
		}
		return this.cachedCamera;
	}

	private void ApplyAspectRatio()
	{
		if ((UnityEngine.Object)this.cachedCamera == (UnityEngine.Object)null)
		{
			this.cachedCamera = base.GetComponent<Camera>();
		}
		float targetAspect = TargetWidth / TargetHeight;
		float screenAspect = (float)Screen.width * 1f / (float)Screen.height;
		// Ratio of screen aspect to target aspect; below 1 the screen is relatively taller, e.g.
		// 1024x768 gives 0.75, so the viewport is 0.75 high starting at y 0.125.
		float scale = screenAspect / targetAspect;
		if (1f > scale)
		{
			this.FullScreenCamera.rect = new Rect(0f, (1f - scale) / 2f, 1f, scale);
			return;
		}
		// Wider screens invert the ratio to shrink the width and center it horizontally.
		scale = 1f / scale;
		this.FullScreenCamera.rect = new Rect((1f - scale) / 2f, 0f, scale, 1f);
	}

	private void Start()
	{
		this.ApplyAspectRatio();
	}
}
