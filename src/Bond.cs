using UnityEngine;

public class Bond : MonoBehaviour

{
	public AnimatingBondLine _line;
	public BaseParticle origin;
	public BaseParticle endpoint;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Opposite charges show as attract. Equal charges, including two Neutral, show as repel.
		// This is re-checked every frame so charge changes show at once.
		if(origin.Charge != endpoint.Charge) 
		{
			_line.SetDir(BondLineDirection.Attract);
		}
		else
		{
			_line.SetDir(BondLineDirection.Repel);	
		}
		
		_line.SetPositions(origin.transform.position, endpoint.transform.position);
		_line.SetEnabled(true);
	}
}
