using UnityEngine;

public class ParticleBurst : MonoBehaviour
{
	public ParticleSystem _Particles;

	/// <summary>
	/// Turns the burst to angle degrees about z and gives its particles the colour.
	/// </summary>
	public void Setup(float angle, Color colour)
	{
		transform.rotation = Quaternion.Euler(0.0f, 0.0f, angle);
		_Particles.startColor = colour;
	}
}
