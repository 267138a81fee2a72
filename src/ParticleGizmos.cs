using UnityEngine;



//Attached to BaseParticle to allow the player to choose the colour and charge of each particle before play
[ExecuteInEditMode]
public class ParticleGizmos : MonoBehaviour
{
	/// <summary>
	/// Editor preview drawn even outside play mode. It uses fixed Unity colours, not the player's
	/// palette, and Blue shows as cyan.
	/// </summary>
	public BaseParticle _Particle;
	
	// Use this for initialization
	void Start ()
	{

	}

	//We want the player to see stuff, not just objects, some differenc thigs are just sphres, but we need an icon for the charge
	void OnDrawGizmos () 
	{
		//Set their colour
		switch(_Particle._colour) 
		{
			case ParticleColour.White :
			{
				Gizmos.color = Color.white;
				break;
			}
			case ParticleColour.Red :
			{
				Gizmos.color = Color.red;
				break;
			}
			case ParticleColour.Green :
			{
				Gizmos.color = Color.green;
				break;
			}
			case ParticleColour.Blue :
			{
				Gizmos.color = Color.cyan;
				break;
			}
			case ParticleColour.Yellow :
			{
				Gizmos.color = Color.yellow;
				break;
			}				
		}
			
		// Radius 0.5 wire sphere at the particle's position.
		Gizmos.DrawWireSphere(transform.position, 0.5f);
		
		//Add the charge icons
		Gizmos.color = Color.black;
		switch(_Particle.Charge) 
		{
			case Polarity.Positive :
			{
				// Icons sit 3 units along -z from the particle. The names refer to icon files
				// Unity looks up in the Gizmos folder. Neutral draws no icon.
				Gizmos.DrawIcon(transform.position - new Vector3(0.0f,0.0f, 3.0f), "PosIcon");
				break;
			}
			case Polarity.Negative :
			{
				Gizmos.DrawIcon(transform.position - new Vector3(0.0f,0.0f, 3.0f), "NegIcon", true);
				break;
			}
			case Polarity.Changeable :
			{
				Gizmos.DrawIcon(transform.position - new Vector3(0.0f,0.0f, 3.0f), "ChangeIcon", true);
				break;
			}				
		}
		
	}
	
	//These don't do anything, they are just part of the standard script, the scripting on the targets actually applies the right values
	public void SetCharge() 
	{
		//part of the standard script
	}
	
	public void SetColour() 
	{
		//part of the standard script
	}
}
