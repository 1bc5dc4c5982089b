/*
 * Just before its camera renders, blits the main camera's IOSPostEffects render texture to the
 * screen using pass 3 of that component's material, when its flag is set.
 */
using UnityEngine;
 

public class IOSPostEffectsFinalBlit : MonoBehaviour {
	

	

	
	private IOSPostEffects iOSPostEffects;
	

	
	void Start(){
		

		Camera cam = Camera.main;

		// Falls back to finding the object by name when no camera is tagged as main.
		if(cam)
			 
			iOSPostEffects = cam.GetComponent<IOSPostEffects>();
		else
			 
			iOSPostEffects =  GameObject.Find("Main Camera").GetComponent<IOSPostEffects>();

	}
	
	
	
	void OnPreRender() {
		
		if(iOSPostEffects.UseIOSPostEffects){

			Graphics.Blit(iOSPostEffects.cameraRenderTexture, null, iOSPostEffects.cameraBlitMat, 3); // FINAL PASS

		}
	}
	


}
