using UnityEngine;

//This script goes on all particles by default. This is used to pass the message up for the mouse over events for the particles 

public class ParticleMouseCollisionScript : MonoBehaviour
{

	void OnMouseDown () 
	{
		
	    // Goes to this object and its parents. RequireReceiver logs an error if none has OnClicked
	    // (BaseParticle does).
	    SendMessageUpwards("OnClicked", SendMessageOptions.RequireReceiver);
	}
	
}
