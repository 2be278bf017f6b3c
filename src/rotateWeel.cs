/*
 * Spins the object about its local Z axis at a constant rate and bobs its local height around 0.05
 * with three summed sine waves.
 */
using UnityEngine;

[System.Serializable]
public class rotateWeel : MonoBehaviour
{
	public Quaternion rot ;

	public float r ;
	public float h ;
	// Use this for initialization
	public virtual void Start()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		
		transform.RotateAroundLocal(new Vector3(0,0,1), Time.deltaTime * -20);
		float time = Time.timeSinceLevelLoad;
		// The amplitudes add up to 0.006, so h stays between 0.044 and 0.056.
		h = (Mathf.Sin(time*8)*0.003f) + (Mathf.Sin(time*20)*0.002f) + (Mathf.Sin(time*50)*0.001f) + 0.05f;
		Vector3 pos = transform.localPosition;
		pos.y = h;
		transform.localPosition = pos;

	}
}
