// The start: plays the engine's part. It builds each scene's objects in code, as the scene would
// hold them, and runs them frame by frame with a player's few inputs.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	public const float FrameTime = 0.02f;

	/// <summary>Unloads the scene: what the engine does before it loads the next.</summary>
	public static void Clear()
	{
		foreach (GameObject g in Object.FindObjectsOfType(typeof(GameObject)))
			Object.Destroy(g);
		Application.loadedLevelName = null;
	}

	/// <summary>Runs frames until the scene asks for another; gives the seconds that took.</summary>
	public static float RunUntilLoad()
	{
		float time = 0.0f;
		for (; Application.loadedLevelName == null && time < 60.0f; time += FrameTime)
			Engine.Frame(FrameTime);
		return time;
	}

	public static SplashScene Splash(string next)
	{
		SplashScene splash = new GameObject("Splash").AddComponent<SplashScene>();
		splash.TextureImage = splash.gameObject.AddComponent<UITexture>();
		splash.SceneToLoad = next;
		return splash;
	}

	public static void Level()
	{
		GlobalObjects globals = new GameObject("GlobalObjects").AddComponent<GlobalObjects>();
		globals.ScreenDimensions = new Vector2(8.0f, 5.0f);
		globals.PositiveChargeTexture = new Texture { name = "Positive" };
		globals.NegativeChargeTexture = new Texture { name = "Negative" };
		globals.ChangeChargeTexture = new Texture { name = "Change" };
		globals.ParticleColourPalette = new Color[] { Color.red, Color.green, Color.cyan, Color.yellow };
		globals.BaseParticleForce = 10.0f;
		globals.ParticleBurstPrefab = Engine.Prefab(Burst("ParticleBurst"));
		globals.ParticleBurstBadPrefab = Engine.Prefab(Burst("ParticleBurstBad")).gameObject;

		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.MenuScene = "Menu";
		manager._BondManager = manager.gameObject.AddComponent<BondManager>();
		Bond bond = new GameObject("Bond").AddComponent<Bond>();
		bond._line = bond.gameObject.AddComponent<AnimatingBondLine>();
		bond._line.LineA = Child<LineRenderer>(bond.gameObject, "LineA");
		bond._line.LineB = Child<LineRenderer>(bond.gameObject, "LineB");
		bond._line.LineA.enabled = bond._line.LineB.enabled = false;
		bond._line.BorderA = Child<Renderer>(bond.gameObject, "BorderA").gameObject;
		bond._line.BorderB = Child<Renderer>(bond.gameObject, "BorderB").gameObject;
		manager._BondManager.BondPrefab = Engine.Prefab(bond);

		ControlsManager controls = new GameObject("ControlsManager").AddComponent<ControlsManager>();
		controls._BondSplitter = new GameObject("BondSplitter").AddComponent<BondSplitter>();
		controls._BondSplitter._Trail = controls._BondSplitter.gameObject.AddComponent<TrailRenderer>();
	}

	static ParticleBurst Burst(string name)
	{
		ParticleBurst burst = new GameObject(name).AddComponent<ParticleBurst>();
		burst._Particles = burst.gameObject.AddComponent<ParticleSystem>();
		return burst;
	}

	/// <summary>A particle as its prefab holds it.</summary>
	public static T Particle<T>(string name, ParticleColour colour, Polarity charge, Vector3 at) where T : BaseParticle, new()
	{
		GameObject g = new GameObject(name);
		g.tag = "Particle";
		g.transform.position = at;
		T p = g.AddComponent<T>();
		p._colour = colour;
		p.Charge = charge;
		p.MainGraphics = Child<Renderer>(g, "MainGraphics").gameObject;
		p.ChargeGraphics = Child<Renderer>(g, "ChargeGraphics").gameObject;
		p._EffectParticles = g.AddComponent<ParticleSystem>();
		p._LightSource = g.AddComponent<Light>();
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>();
		Child<ParticleMouseCollisionScript>(g, "MouseCollision");
		return p;
	}

	static T Child<T>(GameObject parent, string name) where T : Component, new()
	{
		GameObject g = new GameObject(name);
		g.transform.position = parent.transform.position;
		g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	/// <summary>A player's click on a particle: the engine sends OnMouseDown to what was hit.</summary>
	public static void Click(BaseParticle p)
	{
		Input.mousePosition = p.transform.position;
		Input.held = true;
		foreach (ParticleMouseCollisionScript hit in Object.FindObjectsOfType(typeof(ParticleMouseCollisionScript)))
			if (hit.transform.parent == p.transform) { hit.SendMessage("OnMouseDown"); }
		Engine.Frame(FrameTime);
		Input.held = false;
		Engine.Frame(FrameTime);
	}

	public static void Collide(BaseParticle p, GameObject other)
	{
		ContactPoint contact = new ContactPoint { point = (p.transform.position + other.transform.position) * 0.5f };
		p.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new ContactPoint[] { contact } });
	}

	static void Main()
	{
		bool found = SaveGameDataIO.Exists();
		Splash("Level1");
		float time = RunUntilLoad();
		Console.WriteLine("splash: save " + (found ? "found" : "written") + ", sound " + GameGlobals.GameData.gameoptions.bSoundOn +
			"; after " + time.ToString("0.0") + " s it asks for " + Application.loadedLevelName);

		Clear();
		Level();
		MovingParticle a = Particle<MovingParticle>("A", ParticleColour.Red, Polarity.Positive, new Vector3(-1.0f, 0.0f));
		NegativeParticle b = Particle<NegativeParticle>("B", ParticleColour.Red, Polarity.Negative, new Vector3(1.0f, 0.0f));
		PositiveParticle c = Particle<PositiveParticle>("C", ParticleColour.Green, Polarity.Positive, new Vector3(1.0f, 2.0f));
		b.PushForce = c.PullForce = 5.0f;
		Engine.Frame(FrameTime);
		Click(a);
		Click(b);
		Click(b);
		Click(c);
		foreach (Bond bond in Object.FindObjectsOfType(typeof(Bond)))
			Console.WriteLine("bond " + bond.origin.name + "-" + bond.endpoint.name + ": " + bond._line.Dir);

		for (int i = 0; i < 10; i++)
			Engine.Frame(FrameTime);
		foreach (BaseParticle p in new BaseParticle[] { a, b, c })
			Console.WriteLine(p.name + " velocity (" + p.rigidbody.velocity.x.ToString("0.00") + ", " + p.rigidbody.velocity.y.ToString("0.00") + ")");

		Collide(a, b.gameObject);
		foreach (ParticleBurst burst in Object.FindObjectsOfType(typeof(ParticleBurst)))
			Console.WriteLine("burst at angle " + burst.transform.rotation.eulerAngles.z + ", colour (" + burst._Particles.startColor.r + ", " + burst._Particles.startColor.g + ", " + burst._Particles.startColor.b + ")");
		Console.WriteLine("particles left: " + Object.FindObjectsOfType(typeof(BaseParticle)).Length + ", bonds left: " + Object.FindObjectsOfType(typeof(Bond)).Length);
	}
}
