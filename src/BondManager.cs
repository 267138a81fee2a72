using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the live bonds, and each physics step has the two particles of every bond interact.
/// </summary>
public class BondManager : MonoBehaviour
{
	public Bond BondPrefab;
	// How near the swipe must pass to a bond's line to cut it.
	public float CutDistance = 0.25f;
	private List<Bond> _Bonds = new List<Bond>();

	void FixedUpdate()
	{
		// SendMessage runs each particle's own InteractWithParticle, which hides BaseParticle's.
		foreach (Bond b in _Bonds)
		{
			b.origin.SendMessage("InteractWithParticle", b.endpoint);
			b.endpoint.SendMessage("InteractWithParticle", b.origin);
		}
	}

	public void AddBond(BaseParticle a, BaseParticle b)
	{
		if (a == b || DoesBondExistAlready(a, b)) { return; }

		Bond bond = (Bond)Instantiate(BondPrefab, a.transform.position, Quaternion.identity);
		bond.origin = a;
		bond.endpoint = b;
		_Bonds.Add(bond);
	}

	Bond FindBond(BaseParticle a, BaseParticle b)
	{
		return _Bonds.Find(x => (x.origin == a && x.endpoint == b) || (x.origin == b && x.endpoint == a));
	}

	public bool DoesBondExistAlready(BaseParticle a, BaseParticle b)
	{
		return FindBond(a, b) != null;
	}

	public void DestroyBondBetween(BaseParticle a, BaseParticle b)
	{
		Bond bond = FindBond(a, b);
		if (bond != null) { RemoveBond(bond); }
	}

	public void DestroyAllBondsAssociatedWithParticle(BaseParticle p)
	{
		foreach (Bond b in _Bonds.FindAll(x => x.origin == p || x.endpoint == p))
			RemoveBond(b);
	}

	/// <summary>
	/// Cuts each bond whose line, from origin to endpoint, passes within CutDistance of pos.
	/// </summary>
	public void CheckIfRemoveBond(Vector3 pos)
	{
		foreach (Bond b in _Bonds.FindAll(x => DistanceToLine(pos, x) < CutDistance))
			RemoveBond(b);
	}

	float DistanceToLine(Vector3 pos, Bond b)
	{
		Vector3 start = b.origin.transform.position;
		Vector3 line = b.endpoint.transform.position - start;
		float length = Vector3.Dot(line, line);
		float t = length > 0.0f ? Mathf.Clamp01(Vector3.Dot(pos - start, line) / length) : 0.0f;
		return Vector3.Distance(pos, start + line * t);
	}

	void RemoveBond(Bond b)
	{
		_Bonds.Remove(b);
		Destroy(b.gameObject);
	}
}
