/*
 * While a rigidbody touches this object its drag is set to CollisonDrag, and once the contact ends
 * it is set to SpaceDrag.
 */
using UnityEngine;

[System.Serializable]
public class stickOnCollision : MonoBehaviour {

	public  float CollisonDrag=20;
	public float SpaceDrag=0;
	
	public void OnCollisionStay (Collision other) {
	if(other.rigidbody!=null)other.rigidbody.drag =CollisonDrag;
	}
	
	public void OnCollisionExit (Collision other) {
	if(other.rigidbody!=null)other.rigidbody.drag =SpaceDrag;}
	
}
