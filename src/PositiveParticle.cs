using System;
using UnityEngine;

public class PositiveParticle : BaseParticle
{
	
	public float PullForce;
	
	void FixedUpdate()
	{
		UpdateBase();
	}
	
	/// <summary>
	/// Force points from the target to this particle, so it moves away. If the two sit at the same
	/// spot, no force is applied.
	/// </summary>
	public void InteractWithParticle(BaseParticle target) 
	{
		//Calculate the normalized direction
		Vector3 direction = transform.position - target.transform.position;
		direction.Normalize();

		//Scale it by the PullForce value and move this object in the correct directino.
		direction *= PullForce;
		rigidbody.AddForce(direction);
		
	}
	
}
