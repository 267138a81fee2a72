using System;
using UnityEngine;

public class MovingParticle : BaseParticle
{
	
	void FixedUpdate()
	{
		UpdateBase();
	}
	
	public void InteractWithParticle(BaseParticle target) 
	{
		// Opposite charges pull together and equal ones, including two Neutral, push apart.
		// Acceleration mode ignores mass, so every particle responds by the same
		// BaseParticleForce.
		if(target.Charge != Charge) 
		{
			//Calculate the normalized direction
			Vector3 direction = target.transform.position - transform.position;
			direction.Normalize();
	
			//Scale it by the BaseParticleForce value and move this object in the correct directino.
			rigidbody.AddForce(direction * GameGlobals.GetGlobalObjects().BaseParticleForce, ForceMode.Acceleration);
		}
		else if(target.Charge == Charge) 
		{
			//Calculate the normalized direction
			Vector3 direction = transform.position - target.transform.position;
			direction.Normalize();
	
			//Scale it by the BaseParticleForce value and move this object in the correct directino.
			rigidbody.AddForce(direction * GameGlobals.GetGlobalObjects().BaseParticleForce, ForceMode.Acceleration);
				
		}
		else { Debug.LogError("Impossible charges!"); }
		
	}
}
