/*
 * Shows one world's button as locked or unlocked and forwards clicks to the scene's
 * WorldSelectScript with this button's WorldIndex.
 */
using UnityEngine;

public class WorldButton : MonoBehaviour {

    public UILabel _label;
    public UIButton _button;
    private bool bActive;
    public int WorldIndex;
    public UISprite EnabledSprite;
    public UISprite DisabledSprite;

    public void SetAvailable(bool a)
    {
        bActive = a;
        if (!bActive)
        {
			_button.enabled = false;
			EnabledSprite.gameObject.SetActive(false);
			DisabledSprite.gameObject.SetActive(true);
            _label.text = "Unlocked at " + GameGlobals.GetGlobalObjects()._LevelData.Worlds[WorldIndex].UnlockedAt;
        }
        else
        {
			_button.enabled = true;
			DisabledSprite.gameObject.SetActive(false);
			EnabledSprite.gameObject.SetActive(true);
            // The denominator is fixed at 30, so 12 collected shows "Neutrinos 12/30".
            _label.text = "Neutrinos " + GameGlobals.GameData.GetNumNeutrinosInWorld(WorldIndex) + "/" + 30;
        }
    }

    public void WorldButtonPushed()
    {
		WorldSelectScript script = (WorldSelectScript)GameObject.FindObjectOfType(typeof(WorldSelectScript));
		// SendMessage calls a method named WorldButtonPushed on the found object's components,
		// passing WorldIndex.
		script.SendMessage("WorldButtonPushed", WorldIndex);
    }
}
