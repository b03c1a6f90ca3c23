/*
 * Pulls tagged rigidbodies, the listed Cloth components and the listed particle emitters toward
 * this object when they lie within ForceRange of it. ForceSpeed sets the strength, and its sign
 * sets whether targets are pulled in or pushed out. The pull runs every frame when Active is set,
 * only while the right mouse button is held when OnMouseEvent is set, and on collision or trigger
 * contact when those flags are set. Each path measures the distance to each target, normalizes the
 * vector pointing toward this transform and scales it by ForceSpeed. In mouse mode, E flips the
 * sign and swaps two lights, and the scroll wheel changes ForceSpeed.
 */
using UnityEngine;
using System.Linq;

[System.Serializable]
public class GravityMachine : MonoBehaviour
{
	public bool Active=true;
	public bool OnMouseEvent;
    public bool OnCollision;
    public bool OnTrigger;
	public string ObjectsTagName;

	public Cloth[] Cloths;
	public ParticleEmitter[] ParticleSystems;
	public float ForceRange=1;
	public float ForceSpeed=1;
	public float ObjDrag=1;
	public float ObjAnglularDrag=1;

	public Transform Glass;
	public Light LightB;
	public Light LightA;
	
	/// <summary>
	/// Counts E presses. Its parity picks which light is lit and matches whether ForceSpeed is
	/// flipped from its starting sign.
	/// </summary>
	int key_pressed=0;

public void Update ()
	{
			// Active takes precedence: OnMouseEvent is only checked when Active is false, so the
			// mouse controls do nothing while Active is set.
			if(Active==true){
				ActiveForce();
			}
			else if(OnMouseEvent==true){
				FunctionOnMouse();
				
			}
			
	}
	public void ActiveForce ()
	{
		 // The lookup runs again on every call, so objects tagged at runtime are included. Each
		 // match needs a Rigidbody, because the result of GetComponent<Rigidbody>() is used
		 // directly.
		 Transform[] gravityObject = GameObject.FindGameObjectsWithTag(ObjectsTagName).Select(go => go.transform).ToArray();
		
			 for (var i = 0; i < gravityObject.Length; i++) {
			float distance = Vector3.Distance(gravityObject[i].transform.position,transform.position);
			// Objects exactly at ForceRange are still pulled; only those strictly farther away are
			// skipped.
			if (distance>ForceRange)continue;
			Vector3 attractionDirection =	transform.position-gravityObject[i].position;
			attractionDirection .Normalize ();
			// The force is added again every frame, so targets keep speeding up toward this object
			// (or away from it when ForceSpeed is negative).
			gravityObject[i].GetComponent<Rigidbody>().AddForce(attractionDirection*ForceSpeed);
			 }
			 //cloth
			 if(Cloths!=null)
			 {
			 for (var d = 0; d < Cloths.Length; d++) {
			float distance = Vector3.Distance(Cloths[d].gameObject.transform.position,transform.position);
			if (distance<=ForceRange)
			{
			Vector3 attractionDirection =	transform.position- Cloths[d].gameObject.transform.position;
			attractionDirection .Normalize ();
			// Subtracting a tenth of gravity offsets part of the cloth's weight. With gravity
			// (0,-9.81,0), ForceSpeed 1 and the cloth straight below, the result is
			// (0,1,0)+(0,0.981,0) = (0,1.981,0).
			Cloths[d].externalAcceleration =attractionDirection*ForceSpeed-Physics.gravity/10;
			}
			 else 			{
			// Out of range, the cloth's external acceleration ends up zero, so it stops carrying a
			// pull set in an earlier frame.
			for(var p=0;p<Cloths.Length;p++)
			{	
			if (distance<ForceRange)continue;   
			Cloths[d].externalAcceleration=new Vector3(0,0,0);
			}
			}
			 }
			 }
			 //partical system
			 if(ParticleSystems!=null)
			 {
			 for (var q = 0; q < ParticleSystems.Length; q++) {
			float distance = Vector3.Distance(ParticleSystems[q].transform.position,transform.position);
			 if (distance<=ForceRange)
			 {
			Vector3 attractionDirection =	transform.position-ParticleSystems[q].transform.position;
			attractionDirection .Normalize ();
			// localVelocity is overwritten, not added to, so an emitter that leaves the range is
			// set back to zero below.
			ParticleSystems[q].localVelocity=attractionDirection*ForceSpeed;
			}
			else if (distance>ForceRange)
			{
			ParticleSystems[q].localVelocity	=new Vector3(0,0,0);
			}
			
			 }
			 }
	 
	
	}
	public void FunctionOnMouse ()
	{
		  if( Input.GetKeyDown(KeyCode.E))
			{
		if(key_pressed % 2 == 0)
		{          
				// Flipping the sign turns the pull into a push or back again, so two presses
				// restore the original direction.
				ForceSpeed=-ForceSpeed;
				// With an even count light B comes on; with an odd count light A comes on.
				LightA.intensity= 0;
				LightB.intensity= 8;
				key_pressed++ ;
				
				
		} 
		else if(key_pressed % 2 == 1)
		{  
				ForceSpeed=-ForceSpeed;
				LightB.intensity= 0;
				LightA.intensity= 8;
				key_pressed++ ;
				
		}
			  }
		
	// if gravity OUT speed up
		if(Input.GetAxis("Mouse ScrollWheel") <0) //because out speed up we only need to increase forcespeed
		{
			// The step is 2 per frame of scrolling. From 1, one step gives 3. When ForceSpeed has
			// been flipped, -5 becomes -3, a weaker push.
			ForceSpeed=ForceSpeed+2;
			// The glass gets 2 units per colour channel (out of 255) lighter here and darker when
			// scrolling the other way. Alpha stays unchanged, so the tint follows the speed
			// changes.
			Glass.GetComponent<Renderer>().material.color = Glass.GetComponent<Renderer>().material.color+new Color32(2,2,2,0);
		}
		 // else Gravity In) speed down
		if(Input.GetAxis("Mouse ScrollWheel") >0) //because in we should speed down of precedent force (minus) and same times -1 for all so we find forcespeed
		{
			ForceSpeed=ForceSpeed-2;
			Glass.GetComponent<Renderer>().material.color = Glass.GetComponent<Renderer>().material.color-new Color32(2,2,2,0);
			}
		
			//for all the other objects	 
			 Transform[] gravityObject = GameObject.FindGameObjectsWithTag(ObjectsTagName).Select(go => go.transform).ToArray();
		
	
		 for (var i = 0; i < gravityObject.Length; i++) {
			 // The button check sits inside the loop, so each tagged object is either pulled with
			 // gravity off and custom drag, or released back to normal gravity.
			 if (Input.GetMouseButton(1))
			{
			float distance = Vector3.Distance(gravityObject[i].transform.position,transform.position);
			if (distance>ForceRange)continue;
			Vector3 attractionDirection =	transform.position-gravityObject[i].position;
			attractionDirection .Normalize ();
			gravityObject[i].GetComponent<Rigidbody>().AddForce(attractionDirection*ForceSpeed);
			// With gravity off only the pull moves the object, and the drag values damp its linear
			// and angular motion while the button is held.
			gravityObject[i].GetComponent<Rigidbody>().useGravity= false;
			gravityObject[i].GetComponent<Rigidbody>().drag =ObjDrag;
			gravityObject[i].GetComponent<Rigidbody>().angularDrag =ObjAnglularDrag;
			}
			else
			{
			// On release, every tagged object, in range or not, gets gravity back and drag 0.
			// Angular drag keeps the value it was given while held.
			gravityObject[i].GetComponent<Rigidbody>().useGravity= true;
			gravityObject[i].GetComponent<Rigidbody>().drag =0;
			
			}
			 }	 
			 
			 
//cloth	 			 
	if(Input.GetMouseButton(1))	
		{
			 if(Cloths!=null)
			 {
			 for (var j = 0; j < Cloths.Length; j++) {
			float distance = Vector3.Distance(Cloths[j].gameObject.transform.position,transform.position);
			if (distance>ForceRange)continue;
			Vector3 attractionDirection =	transform.position- Cloths[j].gameObject.transform.position;
			attractionDirection .Normalize ();

			// Same gravity-offset formula as the always-on mode.
			Cloths[j].externalAcceleration =attractionDirection*ForceSpeed-Physics.gravity/10;
			}
			 }
			 }
			  else
			{
			 // With the button up, every listed cloth loses its external acceleration, whatever
			 // its distance.
			 for (var k = 0; k < Cloths.Length; k++) {
			 Cloths[k].externalAcceleration =new Vector3(0,0,0);
			 
			 }
			 }
			// ParticleSystem
			if(ParticleSystems!=null)
			{
			if(Input.GetMouseButton(1))
			{
			for (var l = 0; l < ParticleSystems.Length; l++) {
			float distance = Vector3.Distance(ParticleSystems[l].transform.position,transform.position);
			if (distance<=ForceRange){
			Vector3 attractionDirection =	transform.position-ParticleSystems[l].transform.position;
			attractionDirection .Normalize ();
			ParticleSystems[l].localVelocity=attractionDirection*ForceSpeed;
			}
			else if (distance>=ForceRange)
			{
			ParticleSystems[l].localVelocity=new Vector3(0,0,0);
			}
			
			 }
			 }
			 else{
			// With the button up, every emitter's localVelocity is zeroed, whatever its distance.
			for (var m = 0; m < ParticleSystems.Length; m++) {
			  ParticleSystems[m].localVelocity=new Vector3(0,0,0);}
			  
			  }
			}
	}
//////////////////////////////////------ON COLLISION STUFF
public void OnCollisionEnter (Collision collision){
	// Runs once when a collision starts, so tagged objects get force for that one call rather than
	// a continuous pull.
	if(OnCollision==true){
	Transform[] gravityObject = GameObject.FindGameObjectsWithTag(ObjectsTagName).Select(go => go.transform).ToArray();
	
	for (var i = 0; i < gravityObject.Length; i++) {
	        float distance = Vector3.Distance(gravityObject[i].transform.position,transform.position);
			if (distance>ForceRange)continue;
			Vector3 attractionDirection =	transform.position-gravityObject[i].position;
			attractionDirection .Normalize ();
			gravityObject[i].GetComponent<Rigidbody>().AddForce(attractionDirection*ForceSpeed);
			}
			
			// if hit add the cloth effect to it
			if(Cloths!=null)
			 {
			 for (var c = 0; c < Cloths.Length; c++) {
			float distance = Vector3.Distance(Cloths[c].gameObject.transform.position,transform.position);
			if (distance<=ForceRange)
			{
			Vector3 attractionDirection =	transform.position- Cloths[c].gameObject.transform.position;
			attractionDirection .Normalize ();
			Cloths[c].externalAcceleration =attractionDirection*ForceSpeed-Physics.gravity/10;
			}
			 else if (distance>ForceRange)			{
			for(var i2=0;i2<Cloths.Length;i2++)
			{	
			if (distance<ForceRange)continue;   
			Cloths[c].externalAcceleration=new Vector3(0,0,0);
			}
			}
			 }
			 }
			// if hit add the particle effect to it
			 if(ParticleSystems!=null)
			 {
			 for (var d = 0; d < ParticleSystems.Length; d++) {
			float distance = Vector3.Distance(ParticleSystems[d].transform.position,transform.position);
			 if (distance<=ForceRange)
			 {
			Vector3 attractionDirection =	transform.position-ParticleSystems[d].transform.position;
			attractionDirection .Normalize ();
			ParticleSystems[d].localVelocity=attractionDirection*ForceSpeed;
			}
			else if (distance>ForceRange)
			{
			ParticleSystems[d].localVelocity	=new Vector3(0,0,0);
			}
			
			 }
			 }
	}
}
public void OnCollisionExit (Collision collision){
	if(OnCollision==true){
	// When the collision ends, every emitter and cloth is cleared, including any that were out of
	// range.
	for (var i2 = 0; i2 < ParticleSystems.Length; i2++) {
	  ParticleSystems[i2].localVelocity=new Vector3(0,0,0);}
	 
	 for (var w = 0; w < Cloths.Length; w++) {
	Cloths[w].externalAcceleration =new Vector3(0,0,0);
			 
			 }
	}
	}
 
 
 
 public void OnTriggerStay (Collider other)
 {
 	if(OnTrigger==true){
	// Called every physics step while a collider stays inside this trigger, so the pull keeps
	// going as long as something remains inside.
	Transform[] gravityObject = GameObject.FindGameObjectsWithTag(ObjectsTagName).Select(go => go.transform).ToArray();
	
	for (var i = 0; i < gravityObject.Length; i++) {
			 
			float distance = Vector3.Distance(gravityObject[i].transform.position,transform.position);
			if (distance>ForceRange)continue;
			Vector3 attractionDirection =	transform.position-gravityObject[i].position;
			attractionDirection .Normalize ();
			gravityObject[i].GetComponent<Rigidbody>().AddForce(attractionDirection*ForceSpeed);
			}
			
			// if hit add the cloth effect to it
			if(Cloths!=null)
			 {
			 for (var f = 0; f < Cloths.Length; f++) {
			float distance = Vector3.Distance(Cloths[f].gameObject.transform.position,transform.position);
			if (distance<=ForceRange)
			{
			Vector3 attractionDirection =	transform.position- Cloths[f].gameObject.transform.position;
			attractionDirection .Normalize ();
			Cloths[f].externalAcceleration =attractionDirection*ForceSpeed-Physics.gravity/10;
			}
			 else 			{
			for(var j=0;j<Cloths.Length;j++)
			{	
			if (distance<ForceRange)continue;   
			Cloths[f].externalAcceleration=new Vector3(0,0,0);
			}
			}
			 }
			 }
			// if hit add the particle effect to it
			 if(ParticleSystems!=null)
			 {
			 for (var g = 0; g < ParticleSystems.Length; g++) {
			float distance = Vector3.Distance(ParticleSystems[g].transform.position,transform.position);
			 if (distance<=ForceRange)
			 {
			Vector3 attractionDirection =	transform.position-ParticleSystems[g].transform.position;
			attractionDirection .Normalize ();
			ParticleSystems[g].localVelocity=attractionDirection*ForceSpeed;
			}
			else if (distance>=ForceRange)
			{
			ParticleSystems[g].localVelocity=new Vector3(0,0,0);
			}
			
			 }
			 }
	}
}
public void OnTriggerExit (Collider other)
{
	if(OnTrigger==true){
	// Any collider leaving clears emitters and cloths, even if others are still inside; the next
	// OnTriggerStay applies them again.
	for (var h = 0; h < ParticleSystems.Length; h++) {
	  ParticleSystems[h].localVelocity=new Vector3(0,0,0);}
	 
	 for (var i = 0; i < Cloths.Length; i++) {
	Cloths[i].externalAcceleration =new Vector3(0,0,0);
			 
			 }
	}
 }
 
 
 
 public void OnDrawGizmosSelected() {
		Gizmos.color= Color.red;
		// Shows the reach of ForceRange as a red wire sphere in the editor while this object is
		// selected.
		Gizmos.DrawWireSphere(transform.position,ForceRange );
}



}
