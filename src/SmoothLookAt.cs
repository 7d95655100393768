/*
 * Orbits the camera around target. Update turns a one-finger drag into yaw x and pitch y, and
 * keeps the last drag direction in the left and right flags. LateUpdate adds a constant per-frame
 * spin in that direction and applies scroll-wheel and pinch zoom. It then clamps distance and
 * pitch and places the camera distanceCurrent behind the target. Start seeds x and y from the
 * current rotation and stores an accelerometer calibration, which getAccelerometer uses.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour { 
	public UnityEngine.Transform target;
	public float distanceMin = 10.0f;
	public float distanceMax = 15.0f;
	public float distanceInitial = 12.5f;
	public float scrollSpeed = 1.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public int yMinLimit = -40;
	public int yMaxLimit = 80;
	/// <summary>
	/// x is yaw in degrees and is never wrapped; y is pitch, clamped to yMinLimit..yMaxLimit in
	/// LateUpdate.
	/// </summary>
	private float x;
	private float y;
	private float distanceCurrent;

	public float startTime;
	public Vector2 startPos;

	public bool left;
	public bool right;
	public bool upperLeft;
	public bool upperRight;


	public Matrix4x4 calibrationMatrix;


	public virtual void Start(){
		calibrateAccelerometer();
		Vector3 angle = transform.eulerAngles;
		x = angle.y;
		y = angle.x;
	
		distanceCurrent = distanceInitial;

		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}

	public virtual void Update(){
		
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			switch(touch.phase) {
			case TouchPhase.Began:
				// startPos is set only when a touch begins, so each Moved frame adds the full
				// offset from that point, not the step since the last frame. A finger held 180 px
				// right of its start adds 2 degrees per frame.
				startPos = touch.position;			
				break;
			case TouchPhase.Moved:
				if(Mathf.Sign(touch.position.x - startPos.x) > 0) {
					x += (touch.position.x - startPos.x) / 90;
					right = true;
					left = false;
				}
				else if (Mathf.Sign(touch.position.x - startPos.x) < 0) {
					x += (touch.position.x - startPos.x) / 90;
					left = true;
					right = false;
				}
				if(Mathf.Sign(touch.position.y - startPos.y) > 0) {
					// Subtracted, so dragging up lowers the pitch.
					y -= (touch.position.y - startPos.y) / 90;
					upperRight = true;
					upperLeft = false;
				}
				else if (Mathf.Sign(touch.position.y - startPos.y) < 0) {
					y -= (touch.position.y - startPos.y) / 90;
					upperLeft = true;
					upperRight = false;
				}
			
				
				break;
			case TouchPhase.Stationary:		
				break;
			case TouchPhase.Ended:
				break;
			}
		}
		
	}
	
	public virtual void LateUpdate(){
		
		
		
		
		if (target) {
			if(right) {
				// This spin is applied per frame and is not scaled by Time.deltaTime. The flags
				// are never cleared here, so after the first horizontal drag the camera keeps
				// spinning that way; before any drag it drifts by -0.3.
				x += 0.7f;
			}
			else if(left) {
				x -= 0.7f;
			}
			else {

				x -= 0.3f;
			}

		
			distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;

			//two finger zoom
			
			if(Input.touchCount > 1)
			{
				// Store both touches.
				Touch touchZero = Input.GetTouch(0);
				Touch touchOne = Input.GetTouch(1);
				
				// Find the position in the previous frame of each touch.
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
				
				// Find the magnitude of the vector (the distance) between the touches in each frame.
				float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
				float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
				
				// Find the difference in the distances between each frame.
				float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;


				distanceCurrent += deltaMagnitudeDiff/2;

			}

			
			distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler (y, x, 0);
			// Rotating the back offset (0, 0, -distanceCurrent) puts the camera behind the target
			// on its own forward axis, so it faces the target.
			Vector3 position = rotation * new Vector3 (0, 0, -distanceCurrent) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}

	/// <summary>
	/// Wraps by at most one turn and then clamps: with limits -40..80, 400 becomes 40 and passes,
	/// while -400 becomes -40.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max){
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

	public virtual void calibrateAccelerometer()
	{
		Vector3 accel = Input.acceleration;
		// The rotation that carries (0, 0, -1) onto the current reading is inverted, so
		// getAccelerometer maps the pose held at calibration back to (0, 0, -1).
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0,0,-1), accel);
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1,1,1));
		calibrationMatrix = matrix.inverse;
	}
	
	public virtual Vector3 getAccelerometer(Vector3 accelerator){
		return calibrationMatrix.MultiplyVector(accelerator);
	}
}
