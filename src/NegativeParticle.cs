using System;
using UnityEngine;

public class NegativeParticle : BaseParticle
{
	
	public float PushForce;
	
	void FixedUpdate()
	{
		UpdateBase();
	}
	
	/// <summary>
	/// Force points from this particle to the target. If the two sit at the same spot, Normalize
	/// yields zero and no force is applied.
	/// </summary>
	public void InteractWithParticle(BaseParticle target) 
	{
		//Calculate the normalized direction
		Vector3 direction = target.transform.position - transform.position;
		direction.Normalize();

		//Scale it by the PushForce value and move this object in the correct directino.
		direction *= PushForce;
		rigidbody.AddForce(direction);
		
	}
}
