/*
 * Spins Propeler about its local X axis at 40 degrees per second per unit of the ForceSpeed on
 * Force's DirectionalForce, so ForceSpeed 2 gives 80 degrees per second. The spin runs when Active
 * is set, or while the right mouse button is held when OnMouse is set.
 */
using UnityEngine;
[System.Serializable]
public class PropellerSpin : MonoBehaviour
{
public Transform Propeler;
public Transform Force;
public bool FollowForceDirection;
public bool Active=false;
public bool OnMouse=false;

public void Update ()
{
	if(Active==true){
	float forcespeed = ((DirectionalForce)Force.GetComponent(typeof(DirectionalForce))).ForceSpeed;
	Propeler.transform.Rotate(Time.deltaTime*forcespeed*40,0,0);
	
	}
	if(FollowForceDirection==true){
		// Copies Force's rotation so this object faces the same way.
		transform.rotation = Force.transform.rotation;
		
		}
	
	if(Input.GetMouseButton(1) && OnMouse == true)
		{
			float forcespeed = ((DirectionalForce)Force.GetComponent(typeof(DirectionalForce))).ForceSpeed;
			Propeler.transform.Rotate(Time.deltaTime*forcespeed*40,0,0);
			
			if(FollowForceDirection==true){
			transform.rotation = Force.transform.rotation;
		
		}
			
			
		}
	
}
}
