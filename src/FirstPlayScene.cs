/*
 * Fades a label in, holds it, fades it out and then loads SceneToLoad. Start first prepares the
 * globals and either loads the save data or writes defaults when none exists.
 */
using UnityEngine;

public class FirstPlayScene : MonoBehaviour {

	public UILabel TextureImage;
	public string SceneToLoad;

	enum State
	{
		FadeIn,
		Idle,
		FadeOut
	}
	
	private State eState;
	private float fStateTimer; 

	void SetState(State s)
	{
		fStateTimer = 0;
		eState = s;

		switch (eState)
		{
		case State.FadeIn:
			break;
		case State.Idle:
			break;
		case State.FadeOut:
			break;
		default:
			break;
		}
	}

	// Update is called once per frame
	void Update () {
	
		fStateTimer += Time.deltaTime;
		
		// The alpha is applied before this frame's change, so the label shows last frame's value.
		TextureImage.alpha = fAlpha;
		
		switch (eState)
		{
		case State.FadeIn:
		{
			// At 0.5 per second, going from 0 past 1 takes about two seconds, and the fade-out
			// takes the same.
			fAlpha += Time.deltaTime * 0.5f;
			
			if(fAlpha > 1)
				SetState(State.Idle);
		}
			break;
		case State.Idle:
		{	
			if(fStateTimer > 5)
				SetState(State.FadeOut);
		}
			break;
		case State.FadeOut:
		{
			fAlpha -= Time.deltaTime * 0.5f;
			
			if(fAlpha < 0)
			{
				Application.LoadLevel(SceneToLoad);
			}
		}
			break;
		default:
			break;
		}
	}
	
	private float fAlpha;	
	void Start () 
	{
		fAlpha = 0;
		SetState(State.FadeIn);
		GameGlobals.Init();
		
		SaveGameDataIO.SetupEncryption();
		
		if(SaveGameDataIO.Exists())
		{
			SaveGameDataIO.Load();
		}
		else
		{
			SaveGameDataIO.SetupDefault();
			SaveGameDataIO.Save();
		}
	}
}
