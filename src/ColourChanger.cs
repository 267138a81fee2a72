using UnityEngine;

/// <summary>
/// Trigger that recolours any particle entering it to ChangeTo. Its own renderer keeps pulsing in
/// Update.
/// </summary>
public class ColourChanger : MonoBehaviour
{
	public ParticleColour ChangeTo;
	public Renderer Rend;
	
	private float fStateTimer = 0.0f;
	
	public ParticleSystem Particles;
	
	public Color RedColour;
	public Color GreenColour;
	public Color BlueColour;
	public Color YellowColour;
	
	// Use this for initialization
	void Start ()
	{
		switch(ChangeTo) 
		{
			case ParticleColour.White:
			{
				Rend.material.color = Color.white;
				Particles.startColor = Color.white;
				break;
			}
			case ParticleColour.Red:
			{
				// Red to Yellow read player option slots 0 to 3, and each slot picks an entry in
				// the shared palette, so the on-screen colour follows the player's choice. White
				// is fixed.
				Rend.material.color = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[0]];
				Particles.startColor = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[0]];
				break;
			}
			case ParticleColour.Green:
			{
				Rend.material.color = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[1]];
				Particles.startColor = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[1]];
				break;
			}
			case ParticleColour.Blue:
			{
				Rend.material.color = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[2]];
				Particles.startColor = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[2]];
				break;
			}
			case ParticleColour.Yellow:
			{
				Rend.material.color = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[3]];
				Particles.startColor = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[3]];
				break;
			}
			
		}	
	}
	
	/// <summary>
	/// Only particles not already ChangeTo get the sound and the recolour, so one that is already
	/// that colour passes through silently.
	/// </summary>
	void OnTriggerEnter(Collider collision) 
	{
		
		//Yes, this looks rediculous, and yes, it is. 
		//Collision.collider, finds the object's collider that is interacting. 
		//.gameObject.GetComponent<Whatever>() Will tell you if the collider in question has a specified part of it's script, 
		//that has a specified variable in that script. Someone call a doctor.
		if(collision.collider.gameObject.tag == "Particle" && collision.collider.gameObject.GetComponent<BaseParticle>()._colour != ChangeTo)
		{
			RENSANEXAudio.PlaySound("SFX/Change");
			collision.collider.gameObject.GetComponent<BaseParticle>().SetColour(ChangeTo);
			 
		}
		
	}
	
	void Update()
	{
		// Alpha follows sin(2t), giving one full pulse every pi seconds (about 3.1 s). Sin is
		// below zero for half of each pulse.
		fStateTimer += Time.deltaTime * 2.0f;
		Rend.material.color = new Color(Rend.material.color.r, Rend.material.color.g, Rend.material.color.b, Mathf.Sin(fStateTimer));
			
	}
}
