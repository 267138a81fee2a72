/*
 * Moves this object to the cursor while the left button is held. After SetActive(true), it asks
 * the bond manager to test for bond removal wherever the cursor moves, and the trail shows only
 * while active.
 */
using UnityEngine;

public class BondSplitter : MonoBehaviour {

    private bool bActive;
	public TrailRenderer _Trail;

    public void SetActive(bool b)
    {
        Debug.Log("BOND SPLITTER : " + b);
        bActive = b;

		_Trail.enabled = b;

        if (b)
        {
            Vector3 StartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            StartPos.z = 0;
            // Seeding the last position with the current cursor keeps a stale position from
            // counting as movement on the first active frame.
            PosLastFrame = StartPos;
        }
    }

    private Vector3 PosLastFrame;

    // Update is called once per frame
    void Update()
    {
        Vector3 TouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        TouchPos.z = 0;
        
        if (Input.GetMouseButton(0))
        {
            transform.position = TouchPos;

            // With a zero threshold, any cursor movement at all triggers the check.
            if (bActive && Vector3.Distance(TouchPos, PosLastFrame) > 0.00f)
            {
                Debug.Log(""+Vector3.Distance(TouchPos, PosLastFrame));
                GameGlobals.GetBondManager().CheckIfRemoveBond(TouchPos);
            }
        }

		PosLastFrame = TouchPos;
    }
}
