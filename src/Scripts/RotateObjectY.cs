using UnityEngine;

[System.Serializable]
public class RotateObjectY : MonoBehaviour 
{
	//Variables
	public float speed;
	public GameObject MyObject;


	//Updates once per frame
	public void Update ()
	{
		// Speed is in degrees per second about local Y. Scaling by deltaTime keeps it frame-rate
		// independent.
		MyObject.transform.Rotate(0,Time.deltaTime*speed,0); 
	}
}
