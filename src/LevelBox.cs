/*
 * Draws an immediate-mode GUI button labelled Index+1 at Pos, keeping BoxPos's size, and reports
 * whether it was clicked.
 */
using UnityEngine;

public class LevelBox : MonoBehaviour {

    public Rect BoxPos;
    public Rect StarPos;
	
	void Start () 
	{
	
	}

    public string LevelNames;

    public bool Draw(Vector2 Pos, int Index)
    {
        BoxPos.x = Pos.x;
        BoxPos.y = Pos.y;

        if (GUI.Button(BoxPos, "" + (Index+1)))
        {
            return true;
        }

        return false;
	}
}
