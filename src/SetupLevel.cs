using UnityEngine;

//If you wish to make a new level, you will need to add a few scripts and change some things


public class SetupLevel : MonoBehaviour
{
	//The top message
	public string TopBar;
	
	//The bottom message
	public string BottomBar;
	
}
