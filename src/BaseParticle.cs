/*
 * Gives a particle its charge and colour visuals, wraps it around the screen edges, and settles
 * what happens when it collides with another particle or dark matter. Start pushes the inspector's
 * Charge and _colour through SetCharge and SetColour, so the graphics match the fields from the
 * first frame. Subclasses call UpdateBase from FixedUpdate. Bonds are created and removed only
 * through the bond manager reached via GameGlobals; every teleport or destruction first clears
 * this particle's bonds.
 */
using UnityEngine;

public class BaseParticle : MonoBehaviour
{
	public Polarity Charge = Polarity.Neutral;
	public ParticleColour _colour;
	public GameObject MainGraphics;
	public GameObject ChargeGraphics;
	public ParticleSystem _EffectParticles;
	public Light _LightSource;
	
	public Color RedColour;
	public Color GreenColour;
	public Color BlueColour;
	public Color YellowColour;
	
	public bool bInvincible = false;

	// Use this for initialization
	void Start ()
	{
		SetCharge(Charge);
		SetColour(_colour);
	}
	
	/// <summary>
	/// Each axis is checked separately, so a particle past a corner is moved on both axes in the
	/// same call.
	/// </summary>
	public void UpdateBase()
	{
		//Wrap around the screen
		if(transform.position.x < -GameGlobals.GetGlobalObjects().ScreenDimensions.x) 
		{
			// With ScreenDimensions.x = 10, a particle at x = -10.5 is shifted by 20 to x = 9.5 on
			// the opposite edge.
			transform.Translate(new Vector3( GameGlobals.GetGlobalObjects().ScreenDimensions.x * 2, 0.0f));
			// Bonds are removed after a wrap because their lines would otherwise stretch across
			// the whole screen to the new position.
			GameGlobals.GetGameManager()._BondManager.DestroyAllBondsAssociatedWithParticle(this);
		}
	 
		if(transform.position.x > GameGlobals.GetGlobalObjects().ScreenDimensions.x) 
		{
			transform.Translate(new Vector3( -(GameGlobals.GetGlobalObjects().ScreenDimensions.x * 2), 0.0f));	
			GameGlobals.GetGameManager()._BondManager.DestroyAllBondsAssociatedWithParticle(this);
		}
	 
		if(transform.position.y < -GameGlobals.GetGlobalObjects().ScreenDimensions.y) 
		{
			transform.Translate(new Vector3( 0.0f, GameGlobals.GetGlobalObjects().ScreenDimensions.y * 2));
			GameGlobals.GetGameManager()._BondManager.DestroyAllBondsAssociatedWithParticle(this);
		}
	 
		if(transform.position.y > GameGlobals.GetGlobalObjects().ScreenDimensions.y) 
		{
			transform.Translate(new Vector3( 0.0f, -(GameGlobals.GetGlobalObjects().ScreenDimensions.y * 2)));
			GameGlobals.GetGameManager()._BondManager.DestroyAllBondsAssociatedWithParticle(this);
		}
	}
	
	public void OnClicked()
	{
		// Reached from a child collider's OnMouseDown through SendMessageUpwards.
		GameGlobals.GetControlsManager().ClickedOnParticle(this);
	}
	
	public void InteractWithParticle(BaseParticle target) 
	{
		
	}
	
	public void FormBond(BaseParticle target) 
	{
		GameGlobals.GetBondManager().AddBond(this, target);	
	}
	
	public void SetCharge(Polarity c) 
	{
		Charge = c;
		
		
		// Neutral hides the charge icon; every other polarity shows it and swaps in its texture
		// from the global objects.
		switch(Charge) 
		{
			case Polarity.Neutral :
			{
				ChargeGraphics.SetActive(false);
				break;
			}
			case Polarity.Positive :
			{
				ChargeGraphics.SetActive(true);
				ChargeGraphics.renderer.material.mainTexture = GameGlobals.GetGlobalObjects().PositiveChargeTexture;
				break;
			}
			case Polarity.Negative :
			{
				ChargeGraphics.SetActive(true);
				ChargeGraphics.renderer.material.mainTexture = GameGlobals.GetGlobalObjects().NegativeChargeTexture;
				break;
			}
			case Polarity.Changeable :
			{
				ChargeGraphics.SetActive(true);
				ChargeGraphics.renderer.material.mainTexture = GameGlobals.GetGlobalObjects().ChangeChargeTexture;
				break;
			}
		}
		
	}
	
	public void SetColour(ParticleColour c) 
	{
		_colour = c;

		// Red, green, blue and yellow read option slots 0 to 3 and use those values as palette
		// indices, so the player's options decide the actual colour. White is fixed.
		switch(_colour) 
		{
			case ParticleColour.White :
			{
				MainGraphics.renderer.material.color = Color.white;
				break;
			}
			case ParticleColour.Red :
			{
				MainGraphics.renderer.material.color = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[0]];
				break;
			}
			case ParticleColour.Green :
			{
				MainGraphics.renderer.material.color = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[1]];
				break;
			}
			case ParticleColour.Blue :
			{
				MainGraphics.renderer.material.color = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[2]];
				break;
			}
			case ParticleColour.Yellow :
			{
				MainGraphics.renderer.material.color = GameGlobals.GetGlobalObjects().ParticleColourPalette[GameGlobals.GameData.gameoptions.ParticleColour[3]];
				break;
			}
		}
		
		// The effect particles and light copy the material colour after the switch, so they follow
		// whichever colour was just applied.
		_EffectParticles.startColor = MainGraphics.renderer.material.color;
		_LightSource.color = MainGraphics.renderer.material.color;
	}
	
	//Bursting
	void OnCollisionEnter(Collision collision) 
	{
		if(bInvincible) { return; }
		if(collision.gameObject.tag == "Particle") 
		{
			BaseParticle c = collision.gameObject.GetComponent<BaseParticle>();
			
			// Both particles receive this callback, but the first one to run also bursts the
			// other.
			if(c._colour == _colour) 
			{
				// Same colours destroy both: the other particle through its Burst, unless it is
				// invincible, and this one below.
				if(!c.bInvincible) { collision.gameObject.SendMessage("Burst"); }
				ParticleBurst p = Instantiate(GameGlobals.GetGlobalObjects().ParticleBurstPrefab, collision.contacts[0].point, Quaternion.identity) as ParticleBurst;
				
				// Atan2 takes the x difference first, so the angle is measured from the +y axis.
				// With the other particle directly below, dx = 0 and dy > 0, which gives 0
				// degrees.
				float angle = Mathf.Atan2(transform.position.x - collision.gameObject.transform.position.x, transform.position.y - collision.gameObject.transform.position.y);
				
				
				
				p.Setup(angle * Mathf.Rad2Deg, MainGraphics.renderer.material.color) ;
				
				Burst();
			}
			else
			{
				// When the colours differ, touching breaks any bond between the pair, and a
				// Changeable particle takes on this particle's charge.
				if(GameGlobals.GetBondManager().DoesBondExistAlready(this, c) ) 
				{
					//We are about to break a bond. 
					RENSANEXAudio.PlaySound("SFX/BondUnmade");
					GameGlobals.GetBondManager().DestroyBondBetween(this, c);
				}
				
				
				if(c.Charge == Polarity.Changeable)
				{
					c.SetCharge(Charge);
					RENSANEXAudio.PlaySound("SFX/Change");
				}
			}
			
		}
		
		//Try and return to menu.
		if(collision.gameObject.tag == "DarkMatter")
		{
			// Dark matter always destroys the particle, but only a coloured particle ends the
			// game.
			BadBurst();
			if(_colour != ParticleColour.White)
				GameGlobals.GetGameManager().InstigateGameOver();
		}
	}
	
	public void Burst() 
	{
		// Bonds are cleared before Destroy because Bond.Update reads both particles' Charge and
		// positions each frame.
		GameGlobals.GetGameManager()._BondManager.DestroyAllBondsAssociatedWithParticle(this);
		Destroy(this.gameObject);
	}
	public void BadBurst() 
	{
		GameGlobals.GetGameManager()._BondManager.DestroyAllBondsAssociatedWithParticle(this);
		Instantiate(GameGlobals.GetGlobalObjects().ParticleBurstBadPrefab, transform.position, Quaternion.identity);
		Destroy(this.gameObject);
	}
}
