/*
 * Builds an off-centre perspective projection matrix in Start from the frustum bounds set in the
 * inspector fields. LateUpdate then puts that matrix on the main camera every frame.
 * projectInverse maps a point through the inverse of the same matrix.
 */
using UnityEngine;

public class SetCameraSize : MonoBehaviour {
	
	public float left;			
	public float right;
	public float top;
	public float bottom;	
	public float far;		
	public float near;
	public Matrix4x4 m;
	public static SetCameraSize scs;
	public Vector2 touchPointMultiplier;
	public Vector2 originDelta;
	public Vector2 additiveDelta;

	void Awake()
	{
		scs = this;
	}

	void Start()
	{
		Debug.Log ("In set Camera size");
		// Requires right ≠ left, top ≠ bottom and far ≠ near, otherwise these lines divide by
		// zero. For example, left -1, right 1 and near 1 give a = 1 and c = 0, a centred frustum.
		float a = (2.0f*near) / (right - left);
		float b = (2.0f*near) / (top - bottom);
		float c = (right + left) / (right - left);
		float d = (top + bottom) / (top - bottom);
		float e = -(far+near) / (far-near);
		float f = -(2.0f * far * near) / (far - near);
		float g = -1.0f;
		
		m = new Matrix4x4(); 
		m[0, 0] = a;
		m[0, 1] = 0;
		m[0, 2] = c;
		m[0, 3] = 0;
							
		m[1, 0] = 0;
		m[1, 1] = b;
		m[1, 2] = d;
		m[1, 3] = 0;
		
		m[2, 0] = 0;
		m[2, 1] = 0;
		m[2, 2] = e;
		m[2, 3] = f;
		
		m[3, 0] = 0;
		m[3, 1] = 0;
		m[3, 2] = g;
		m[3, 3] = 0;
	}

	public Vector3 projectInverse(Vector3 point) {
		return m.inverse.MultiplyPoint(point);
	}

	public void LateUpdate()
	{
		// Reassigned every frame, so the matrix computed in Start stays on the main camera.
		Camera.main.projectionMatrix = m;
	}
}
