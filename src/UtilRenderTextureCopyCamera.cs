using UnityEngine;

// カメラ映像をテクスチャに写す (a child camera rendering into a new texture of the given size)
public class UtilRenderTextureCopyCamera : MonoBehaviour
{
	public GameObject CreateTexture(int width, int height)
	{
		GameObject copy = new GameObject("RenderTextureCopyCamera");
		copy.transform.SetParent(transform, false);
		Camera camera = copy.AddComponent<Camera>();
		camera.targetTexture = new RenderTexture(width, height, 24);
		return copy;
	}
}
