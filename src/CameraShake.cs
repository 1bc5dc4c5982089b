/*
 * Shakes this object every frame with iTween, using larger horizontal offsets as the player car's
 * drivetrain speed rises through fixed bands.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
		
	GameObject playerObject;
	public float velocity;


	Drivetrain m_DriveTrainScript;
		
		// Use this for initialization
		void Start () {
			playerObject = GameObject.FindWithTag("PlayerCar");
			m_DriveTrainScript = playerObject.GetComponent<Drivetrain>();
		}
		
		// Update is called once per frame
		void Update () {
			// Bands test velo times 3.6; below 100 both offsets stay zero. Example: velo 60 gives
			// 216, so offsets are 0.15 and 0.1.
			velocity = m_DriveTrainScript.velo * 3.6f;
			float xOffset = 0.0f;
			float yOffset = 0.0f;
			
			if(velocity >= 100 && velocity < 200)
			{
				xOffset = 0.10f;
				yOffset = 0.05f;
			}
			else if(velocity >= 200 && velocity < 250)
			{
				xOffset = 0.15f;
				yOffset = 0.1f;
			}
			else if(velocity >= 250 && velocity < 300)
			{
				xOffset = 0.20f;
				yOffset = 0.1f;
			}
			else if(velocity >= 300 )
			{
				xOffset = 0.27f;
				yOffset = 0.1f;
			}
			
			iTween.ShakePosition(gameObject,new Vector3(xOffset,yOffset,0.0f),0.0f);
		}
	}
