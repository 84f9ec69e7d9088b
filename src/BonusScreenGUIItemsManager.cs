/*
 * Drives a daily bonus picking screen. On start it fills each bonus label from DailyBonusHandler's
 * data and hides every value object. While the manager is settled, a click on one of nine bonus
 * buttons records its index, spawns a particle effect at the pointer, locks all bonus buttons and
 * reveals the matching value. The other values then appear one by one, and after a delay the
 * screen reports the index and closes, switching the active group back to "mainManager". The close
 * button reports and closes at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BonusScreenGUIItemsManager : GUIItemsManager 
{
	public 	GameObject particleEffect;
	public List<Transform>	_bonusButtons;
	public List<Transform>	_bonusValues;
	public GUIItemText[]	_bonusValueText;

	Camera UICam;
	bool mbButtonClicked;
	/// <summary>
	/// Stays -1 until a bonus is picked, so closing first reports -1.
	/// </summary>
	int selectedBonusIndex = -1;

	void Start () 
	{
		Init();

		mbButtonClicked = false;
		UICam = DailyBonusHandler.instance.getUICamera();

		for (int i=0;i<_bonusValueText.Length; i++)
		{
			// Label i reads entry i of _arrData, so the array needs at least as many entries as
			// there are labels.
			_bonusValueText[i].guiText.text = DailyBonusHandler.instance._arrData[i].ToString();
		}

		foreach(Transform _bonusValues_ in _bonusValues)
		{
			_bonusValues_.gameObject.SetActive(false);
		}
	}


	
	public override void OnSelectedEvent(GUIItem item)
	{
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
		{
			if( item.name == "Bonus1Button" )
			{
				OnBonusButtonClick(0,item);
			}
			if( item.name == "Bonus2Button" )
			{
				OnBonusButtonClick(1,item);
			}
			if( item.name == "Bonus3Button" )
			{
				OnBonusButtonClick(2,item);
			}
			if( item.name == "Bonus4Button" )
			{
				OnBonusButtonClick(3,item);
			}
			if( item.name == "Bonus5Button" )
			{
				OnBonusButtonClick(4,item);
			}
			if( item.name == "Bonus6Button" )
			{
				OnBonusButtonClick(5,item);
			}
			if( item.name == "Bonus7Button" )
			{
				OnBonusButtonClick(6,item);
			}
			if( item.name == "Bonus8Button" )
			{
				OnBonusButtonClick(7,item);
			}
			if( item.name == "Bonus9Button" )
			{
				OnBonusButtonClick(8,item);
			}
			if( item.name == "CloseButton" )
			{
				DailyBonusHandler.instance.SendCallBack(selectedBonusIndex);

				GameObject tObj = GameObject.Find("ScreenManagerHandler");
				string[] groups =  new string[]{"mainManager"};
				if(tObj != null)
				{
				tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(groups);
				}

				_screenManager.closeScreenManager();
			}
		}
	}
	
	public override void OnEntryAnimationCompleted()
	{
		DailyBonusHandler.instance.mainScreenManager.DisableInput();
	}


	public void OnBonusButtonClick(int buttonIndex,GUIItem item)
	{
		mbButtonClicked = true;
		selectedBonusIndex = buttonIndex;

		item.GetComponent<GUITexture>().texture = item.GetComponent<GUIItemButton>()._texSelectedState;
		Vector3 mousePos = Input.mousePosition;
		// Screen positions have no depth; a z of 2 places the effect that far in front of the UI
		// camera.
		mousePos.z = 2.0f;

		Vector3 worldPos = UICam.ScreenToWorldPoint (mousePos);

		GameObject.Instantiate(particleEffect, worldPos, Quaternion.identity);

		foreach(Transform _bonusBtn in _bonusButtons)
		{
			_bonusBtn.GetComponent<GUIItemButton>().enabled = false;

			if(item.name != _bonusBtn.name)
			{
				_bonusBtn.GetComponent<Zooming>().SetDefaultScale();
				// Other buttons are reset to default scale before their Zooming is removed, so
				// none stays frozen mid-zoom.
				Destroy(_bonusBtn.GetComponent<Zooming>());
			}
			else
			{
				_bonusBtn.GetComponent<Zooming>()._btwAnimationDelay = 2.0f;
			}
		}

		// "Bonus3Button" gives "Bonus3", so the value object sought is "Bonus3Value".
		string valueName = (item.name.Substring(0, 6) + "Value");
		foreach(Transform _bonusValues_ in _bonusValues)
		{
			if(_bonusValues_.name == valueName)
			{
				_bonusValues_.gameObject.SetActive(true);
				// Removing the shown value keeps ShowOtherBonusBoxes from revealing it again; the
				// break ends the loop right after removal.
				_bonusValues.Remove(_bonusValues_);
				break;
			}
		}

		StartCoroutine(ShowOtherBonusBoxes());
	}

	IEnumerator ShowOtherBonusBoxes()
	{
		yield return new WaitForSeconds(1.0f);

		foreach(Transform _bonusValues_ in _bonusValues)
		{
			// With eight values left this takes about 1 + 0.8 seconds before closeScreen's 2
			// second wait.
			yield return new WaitForSeconds(0.1f);
			_bonusValues_.gameObject.SetActive(true);
		}

		StartCoroutine(closeScreen());
	}

	IEnumerator closeScreen()
	{
		yield return new WaitForSeconds(2f);
		DailyBonusHandler.instance.SendCallBack(selectedBonusIndex);

		GameObject tObj = GameObject.Find("ScreenManagerHandler");
		string[] groups =  new string[]{"mainManager"};
		if(tObj != null)
		{
			tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(groups);
		}
		
		_screenManager.closeScreenManager();
	}

}
