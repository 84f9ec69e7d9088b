using UnityEngine;

/// <summary>
/// A button with several states, each a name and a texture. The object is named after its current
/// state ("Sound_1", "Stadium_2", "Difficulty_3"); a tap moves to the next state, saves its name under
/// _prefsKey when one is set, and reports the button to the manager.
/// </summary>
public class GUIToggleButton : GUIItemButton
{
	public string[] _stateNames;
	public Texture[] _stateTextures;
	public string _prefsKey = "";
	private int miState;

	void Start()
	{
		// A saved state is shown again when the screen is rebuilt.
		int tSaved = _prefsKey == "" ? -1 : System.Array.IndexOf(_stateNames, PlayerPrefs.GetString(_prefsKey));
		showState(tSaved >= 0 ? tSaved : miState);
	}

	protected override void onTapped()
	{
		showState((miState + 1) % _stateNames.Length);
		if (_prefsKey != "")
		{
			PlayerPrefs.SetString(_prefsKey, name);
		}
		base.onTapped();
	}

	/// <summary>
	/// Gives the state now called stateName a new texture and name, for example a locked stadium.
	/// </summary>
	public void setTextureAndNameForStateName(Texture texture, string stateName, string newName)
	{
		int tIndex = System.Array.IndexOf(_stateNames, stateName);
		if (tIndex < 0)
		{
			return;
		}
		_stateNames[tIndex] = newName;
		if (_stateTextures != null && tIndex < _stateTextures.Length)
		{
			_stateTextures[tIndex] = texture;
		}
		if (tIndex == miState)
		{
			showState(tIndex);
		}
	}

	void showState(int index)
	{
		miState = index;
		name = _stateNames[index];
		if (_stateTextures != null && index < _stateTextures.Length && _stateTextures[index] != null)
		{
			GetComponent<GUITexture>().texture = _stateTextures[index];
		}
	}
}
