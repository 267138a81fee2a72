using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// A level as the example builds it: screen 8 by 5, palette red, green, cyan, yellow.
/// </summary>
public class ParticleTests : SceneTest
{
	public ParticleTests()
	{
		Scenes.Level();
	}

	// A NegativeParticle with no PushForce stays where it is.
	static NegativeParticle Still(ParticleColour colour, Polarity charge, float x, float y)
	{
		return Scenes.Particle<NegativeParticle>("Still", colour, charge, new Vector3(x, y));
	}

	static Object[] Bonds()
	{
		return Object.FindObjectsOfType(typeof(Bond));
	}

	[Fact]
	public void StartShowsTheChargeIconAndTakesTheColourFromThePalette()
	{
		GameGlobals.GameData.gameoptions.ParticleColour[0] = 2;
		NegativeParticle red = Still(ParticleColour.Red, Polarity.Positive, 0, 0);
		NegativeParticle white = Still(ParticleColour.White, Polarity.Neutral, 3, 0);
		Engine.Frame(Scenes.FrameTime);
		Assert.Equal(Color.cyan, red.MainGraphics.renderer.material.color);
		Assert.Equal(Color.cyan, red._EffectParticles.startColor);
		Assert.Equal(Color.cyan, red._LightSource.color);
		Assert.True(red.ChargeGraphics.activeSelf);
		Assert.Same(GameGlobals.GetGlobalObjects().PositiveChargeTexture, red.ChargeGraphics.renderer.material.mainTexture);
		Assert.False(white.ChargeGraphics.activeSelf);
		Assert.Equal(Color.white, white._LightSource.color);
	}

	[Fact]
	public void PastAnEdgeOnEitherAxisAParticleWrapsAndLosesItsBonds()
	{
		NegativeParticle left = Still(ParticleColour.Red, Polarity.Positive, -8.1f, 0);
		NegativeParticle top = Still(ParticleColour.Red, Polarity.Positive, 0, 5.1f);
		left.FormBond(top);
		Engine.Frame(Scenes.FrameTime);
		Assert.Equal(7.9f, left.transform.position.x, 4);
		Assert.Equal(-4.9f, top.transform.position.y, 4);
		Assert.Empty(Bonds());
	}

	[Fact]
	public void ClicksOnTwoParticlesBondThemOnce()
	{
		NegativeParticle a = Still(ParticleColour.Red, Polarity.Positive, 0, 0);
		NegativeParticle b = Still(ParticleColour.Red, Polarity.Negative, 2, 0);
		Scenes.Click(a);
		Scenes.Click(a);
		Assert.Empty(Bonds());
		Scenes.Click(b);
		Scenes.Click(a);
		Bond bond = (Bond)Assert.Single(Bonds());
		Assert.Same(b, bond.origin);
		Assert.Same(a, bond.endpoint);
		Scenes.Click(a);
		Scenes.Click(b);
		Assert.Single(Bonds());
	}

	[Fact]
	public void BondLineAttractsOppositeChargesRepelsEqualOnesAndMeetsAtTheMidpoint()
	{
		NegativeParticle a = Still(ParticleColour.Red, Polarity.Positive, 0, 0);
		NegativeParticle b = Still(ParticleColour.Red, Polarity.Negative, 2, 0);
		a.FormBond(b);
		Engine.Frame(Scenes.FrameTime);
		Engine.Frame(Scenes.FrameTime);
		AnimatingBondLine line = ((Bond)Assert.Single(Bonds()))._line;
		Assert.Equal(BondLineDirection.Attract, line.Dir);
		Assert.Equal(new[] { new Vector3(0, 0), new Vector3(1, 0) }, line.LineA.positions);
		Assert.Equal(new[] { new Vector3(2, 0), new Vector3(1, 0) }, line.LineB.positions);
		Assert.Equal(-2 * Scenes.FrameTime, line.LineB.material.mainTextureOffset.x, 4);

		b.SetCharge(Polarity.Positive);
		Engine.Frame(Scenes.FrameTime);
		Assert.Equal(BondLineDirection.Repel, line.Dir);
		Assert.Equal(new[] { new Vector3(1, 0), new Vector3(0, 0) }, line.LineA.positions);
		Assert.Equal(new[] { "SFX/BondStarted" }, AudioSource.played);
	}

	[Fact]
	public void BondedParticlesPullAndPushByTheirOwnRules()
	{
		MovingParticle toOpposite = Scenes.Particle<MovingParticle>("Moving", ParticleColour.Red, Polarity.Positive, new Vector3(-1, 0));
		NegativeParticle negative = Still(ParticleColour.Red, Polarity.Negative, 1, 0);
		MovingParticle toEqual = Scenes.Particle<MovingParticle>("Moving", ParticleColour.Red, Polarity.Positive, new Vector3(-1, 3));
		PositiveParticle positive = Scenes.Particle<PositiveParticle>("Positive", ParticleColour.Red, Polarity.Positive, new Vector3(1, 3));
		negative.PushForce = positive.PullForce = 5;
		toOpposite.FormBond(negative);
		toEqual.FormBond(positive);
		Engine.Frame(Scenes.FrameTime);
		Assert.Equal(0.2f, toOpposite.rigidbody.velocity.x, 4);
		Assert.Equal(-0.1f, negative.rigidbody.velocity.x, 4);
		Assert.Equal(-0.2f, toEqual.rigidbody.velocity.x, 4);
		Assert.Equal(0.1f, positive.rigidbody.velocity.x, 4);
	}

	[Fact]
	public void SwipeAcrossABondCutsItAndAStillPressDoesNot()
	{
		Still(ParticleColour.Red, Polarity.Positive, 0, 0).FormBond(Still(ParticleColour.Red, Polarity.Negative, 4, 0));
		Input.mousePosition = new Vector3(2, 0);
		Input.held = true;
		Engine.Frame(Scenes.FrameTime);
		Engine.Frame(Scenes.FrameTime);
		Assert.Single(Bonds());
		Input.mousePosition = new Vector3(2, 1);
		Engine.Frame(Scenes.FrameTime);
		Assert.Single(Bonds());
		Input.mousePosition = new Vector3(2, 0.1f);
		Engine.Frame(Scenes.FrameTime);
		Assert.Empty(Bonds());
	}

	[Fact]
	public void SameColourCollisionBurstsBothIntoABurstOfTheirColourButNoInvincibleOne()
	{
		NegativeParticle a = Still(ParticleColour.Green, Polarity.Positive, 1, 0);
		NegativeParticle b = Still(ParticleColour.Green, Polarity.Negative, 0, 0);
		Engine.Frame(Scenes.FrameTime);
		Scenes.Collide(a, b.gameObject);
		Assert.Empty(Object.FindObjectsOfType(typeof(BaseParticle)));
		ParticleBurst burst = (ParticleBurst)Assert.Single(Object.FindObjectsOfType(typeof(ParticleBurst)));
		Assert.Equal(Color.green, burst._Particles.startColor);
		Assert.Equal(new Vector3(0.5f, 0), burst.transform.position);
		Assert.Equal(90.0f, burst.transform.rotation.eulerAngles.z, 4);

		NegativeParticle invincible = Still(ParticleColour.Green, Polarity.Positive, 3, 0);
		invincible.bInvincible = true;
		Scenes.Collide(Still(ParticleColour.Green, Polarity.Negative, 2, 0), invincible.gameObject);
		Assert.Same(invincible, Assert.Single(Object.FindObjectsOfType(typeof(BaseParticle))));
	}

	[Fact]
	public void OtherCollisionsBreakBondsChangeChargesOrEndTheGame()
	{
		NegativeParticle red = Still(ParticleColour.Red, Polarity.Positive, 0, 0);
		NegativeParticle green = Still(ParticleColour.Green, Polarity.Changeable, 1, 0);
		red.FormBond(green);
		Scenes.Collide(red, green.gameObject);
		Assert.Empty(Bonds());
		Assert.Equal(Polarity.Positive, green.Charge);
		Assert.Equal(new[] { "SFX/BondUnmade", "SFX/Change" }, AudioSource.played);

		GameObject darkMatter = new GameObject("DarkMatter");
		darkMatter.tag = "DarkMatter";
		NegativeParticle invincible = Still(ParticleColour.Red, Polarity.Positive, 3, 0);
		invincible.bInvincible = true;
		Scenes.Collide(invincible, darkMatter);
		Scenes.Collide(Still(ParticleColour.White, Polarity.Neutral, 2, 0), darkMatter);
		Assert.Equal(3, Object.FindObjectsOfType(typeof(BaseParticle)).Length);
		Assert.Equal("ParticleBurstBad", ((ParticleBurst)Assert.Single(Object.FindObjectsOfType(typeof(ParticleBurst)))).name);
		Assert.Null(Application.loadedLevelName);

		Scenes.Collide(red, darkMatter);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(GameGlobals.bComingFromGame);
	}

	[Fact]
	public void ColourChangerRecoloursAParticleOfAnotherColourAndPulses()
	{
		ColourChanger changer = new GameObject("ColourChanger").AddComponent<ColourChanger>();
		changer.ChangeTo = ParticleColour.Blue;
		changer.Rend = changer.gameObject.AddComponent<Renderer>();
		changer.Particles = changer.gameObject.AddComponent<ParticleSystem>();
		NegativeParticle red = Still(ParticleColour.Red, Polarity.Positive, 0, 0);
		NegativeParticle blue = Still(ParticleColour.Blue, Polarity.Positive, 1, 0);
		Engine.Frame(Scenes.FrameTime);
		Assert.Equal(Color.cyan, changer.Particles.startColor);
		Assert.Equal(new Color(0, 1, 1, Mathf.Sin(2 * Scenes.FrameTime)), changer.Rend.material.color);

		changer.SendMessage("OnTriggerEnter", red.collider);
		changer.SendMessage("OnTriggerEnter", blue.collider);
		Assert.Equal(ParticleColour.Blue, red._colour);
		Assert.Equal(Color.cyan, red._LightSource.color);
		Assert.Equal(new[] { "SFX/Change" }, AudioSource.played);
	}

	[Fact]
	public void ChargeChangerRechargesAParticleOfAnotherChargeAndPulses()
	{
		ChargeChanger changer = new GameObject("ChargeChanger").AddComponent<ChargeChanger>();
		changer.ChangeTo = Polarity.Negative;
		changer.Rend = changer.gameObject.AddComponent<Renderer>();
		NegativeParticle positive = Still(ParticleColour.Red, Polarity.Positive, 0, 0);
		NegativeParticle negative = Still(ParticleColour.Red, Polarity.Negative, 1, 0);
		Engine.Frame(Scenes.FrameTime);
		Assert.Equal(Mathf.Sin(2 * Scenes.FrameTime), changer.Rend.material.color.a);

		changer.SendMessage("OnTriggerEnter", positive.collider);
		changer.SendMessage("OnTriggerEnter", negative.collider);
		Assert.Equal(Polarity.Negative, positive.Charge);
		Assert.Same(GameGlobals.GetGlobalObjects().NegativeChargeTexture, positive.ChargeGraphics.renderer.material.mainTexture);
		Assert.Equal(new[] { "SFX/Change" }, AudioSource.played);
	}

	[Fact]
	public void GizmosDrawASphereInTheParticlesColourAndItsChargeIcon()
	{
		NegativeParticle blue = Still(ParticleColour.Blue, Polarity.Positive, 1, 2);
		NegativeParticle neutral = Still(ParticleColour.White, Polarity.Neutral, 0, 0);
		foreach (NegativeParticle p in new[] { blue, neutral })
		{
			p.gameObject.AddComponent<ParticleGizmos>()._Particle = p;
			p.SendMessage("OnDrawGizmos");
		}
		Assert.Equal(new[] { ("WireSphere", new Vector3(1, 2), Color.cyan), ("PosIcon", new Vector3(1, 2, -3), Color.black), ("WireSphere", new Vector3(0, 0), Color.white) }, Gizmos.drawn);
	}
}
