using UnityEngine;

/// <summary>
/// The level's settings, set in the scene.
/// </summary>
public class GlobalObjects : MonoBehaviour
{
	// The play area spans minus to plus these.
	public Vector2 ScreenDimensions;
	public Texture PositiveChargeTexture;
	public Texture NegativeChargeTexture;
	public Texture ChangeChargeTexture;
	public Color[] ParticleColourPalette;
	public ParticleBurst ParticleBurstPrefab;
	public GameObject ParticleBurstBadPrefab;
	public float BaseParticleForce;
	public LevelData _LevelData;
}
