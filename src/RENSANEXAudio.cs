using UnityEngine;

public static class RENSANEXAudio
{
	/// <summary>
	/// Plays the sound at that path while the sound option is on.
	/// </summary>
	public static void PlaySound(string path)
	{
		if (GameGlobals.GameData.gameoptions.bSoundOn == 1)
			AudioSource.PlayClipAtPoint(Resources.Load(path) as AudioClip, new Vector3());
	}
}
