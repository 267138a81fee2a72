// Red to Yellow take the palette entry that option slots 0 to 3 pick.
public enum ParticleColour
{
	White,
	Red,
	Green,
	Blue,
	Yellow
}
