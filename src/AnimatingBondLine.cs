using UnityEngine;

/// <summary>
/// Draws a bond as two half-lines, each running from a particle to the midpoint, with a scrolling
/// texture showing attract or repel.
/// </summary>
public class AnimatingBondLine : MonoBehaviour
{

	public BondLineDirection Dir;
	public LineRenderer LineA;
	public LineRenderer LineB;
	public GameObject BorderA;
	public GameObject BorderB;
	private float fStateTimer = 0.0f;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		fStateTimer += Time.deltaTime;
		LineA.material.SetTextureOffset("_MainTex", new Vector2(-fStateTimer, 0.0f));
		LineB.material.SetTextureOffset("_MainTex", new Vector2(-fStateTimer, 0.0f));
	}
	
	public void SetPositions(Vector3 PosA, Vector3 PosB) 
	{
		
		Vector3 centre = (PosA + PosB) * 0.5f;
		float fDistance = Vector3.Distance(PosA, PosB);
		
		//We want to make sure the side of the border that comes from the particle can clearly tell what type of bond this is.
		BorderA.transform.position = PosA;
		BorderB.transform.position = PosB;
		
		// Attract runs each half from particle to centre, and Repel swaps the point order, so the
		// same scroll appears to flow the opposite way.
		if(Dir == BondLineDirection.Attract) 
		{
			LineA.SetPosition(0, PosA);
			LineA.SetPosition(1, centre);
			
			LineB.SetPosition(0, PosB);
			LineB.SetPosition(1, centre);
		}
		else
		{
			LineA.SetPosition(1, PosA);
			LineA.SetPosition(0, centre);
			
			LineB.SetPosition(1, PosB);
			LineB.SetPosition(0, centre);	
		}
		
		//Scale the texture
		LineA.material.mainTextureScale = new Vector2(fDistance * 3.0f, 1.0f);
		LineB.material.mainTextureScale = new Vector2(fDistance * 3.0f, 1.0f);
	}
	
	public void SetDir(BondLineDirection d)
	{
		// This only records the direction. It shows from the next SetPositions call.
		if(d == Dir) { return; }
		
		Dir = d;
	}
	
	public void SetEnabled(bool e)
	{
		// Bond calls this with true every frame, so the sound plays only on the off-to-on change.
		if(e && !LineA.enabled) { RENSANEXAudio.PlaySound("SFX/BondStarted"); }
		LineA.enabled = e;
		LineB.enabled = e;
		
		BorderA.SetActive(e);
		BorderB.SetActive(e);
	}
	
	
}
