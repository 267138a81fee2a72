using UnityEngine;

public class ControlsManager : MonoBehaviour
{
	public BondSplitter _BondSplitter;
	private BaseParticle _Selected;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
			_BondSplitter.SetActive(true);
		if (Input.GetMouseButtonUp(0))
			_BondSplitter.SetActive(false);
	}

	/// <summary>
	/// The first click selects a particle. A click on another then bonds the two, and a second
	/// click on the same one clears the selection.
	/// </summary>
	public void ClickedOnParticle(BaseParticle p)
	{
		if (_Selected != null && _Selected != p)
			_Selected.FormBond(p);

		_Selected = (_Selected == null) ? p : null;
	}
}
