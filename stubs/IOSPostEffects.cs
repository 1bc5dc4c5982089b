// Stand-in for the iOS post-effect camera script: a plain post effect that holds what the final blit reads.
using UnityEngine;

public class IOSPostEffects : MonoBehaviour
{
	public bool UseIOSPostEffects;
	public RenderTexture cameraRenderTexture;
	public Material cameraBlitMat;
}
