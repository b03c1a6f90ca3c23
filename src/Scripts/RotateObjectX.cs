using UnityEngine;

[System.Serializable]
public class RotateObjectX : MonoBehaviour 
{
	//Variables
	public float speed;
	public GameObject MyObject;

	//Updates once per frame
	public void Update ()

	{
		// Speed is in degrees per second about local X. Scaling by deltaTime keeps it frame-rate
		// independent.
		MyObject.transform.Rotate(Time.deltaTime*speed,0,0); 
	}
}
