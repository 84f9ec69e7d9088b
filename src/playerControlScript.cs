/*
 * Tracks the player's stamina, speed and power, which start at 100 and are drained on each shot or
 * hit. The drain amounts are shifted by the shop bar values held on the gameManager on the same
 * GameObject. Stamina is mirrored onto a progress bar as a fraction from 0 to 1. Awake must run
 * before any other method, because it caches the bar and the gameManager.
 */
using UnityEngine;

public class playerControlScript : MonoBehaviour {

	public static playerControlScript instance;
	public float Playerstamina;//to reduce the player stamina regarding shots
	public float playerSpeed;//to reduce the player speed regarding change in player stamina
	public float playerPower;//to reduce the player power regarding the change in player stamina
	public Vector3 playerPosition;
	public GameObject playerStaminObj;
	public GameObject PlayerStaminaEmptyBar;
	public float playerstaminaReducingFactor;
	public float shopStaminaValue;
	public float shopSpeedValue;
	public float shopPowerValue;
	private ProgrssbarScript progressScr;
	private gameManager mgameManager;
	void Awake()
	{
		instance=this;
		progressScr=playerStaminObj.transform.GetChild(0).GetComponent("ProgrssbarScript") as ProgrssbarScript;
		mgameManager=gameObject.GetComponent("gameManager") as gameManager;
	}

	public void playerStamina(Vector3 playerhitposition,float speedMagnitude,float calculatedPower)
	{
		// Example: reducing factor 10, shop power 2, shop speed 3 and stamina bar 5 give a drop of
		// 10, which takes 0.1 off stamina. A calculatedPower of 20 then takes 0.2 more, so 100
		// becomes 99.7 and the bar shows 0.997.
		float reduciongStamina=playerstaminaReducingFactor+shopPowerValue+shopSpeedValue-mgameManager.ShopPlayerStaminaBarValue;
		Playerstamina-=reduciongStamina/100f;
		Playerstamina-=(calculatedPower/100f);
		// A higher shop speed or power bar value means a smaller drop; at a bar value of 5 the
		// drop is zero.
		playerSpeed-=((5-mgameManager.ShopPlayerSpeedBarValue)/100f);
		playerPower-=((5-mgameManager.shopPlayerPowerBarValue)/100f);
		ProgrssbarScript progressScr=playerStaminObj.transform.GetChild(0).GetComponent("ProgrssbarScript") as ProgrssbarScript;
		progressScr._Completion=Playerstamina/100f;
	}
	public void PlayerStaminaHit(float speedMag)
	{
		float staminVal=(playerstaminaReducingFactor-mgameManager.ShopPlayerStaminaBarValue);
		float speedVal=(playerstaminaReducingFactor+shopPowerValue+shopSpeedValue)-mgameManager.ShopPlayerStaminaBarValue;
		// The stamina drop scales with speedMag. Factor 10 and bar 5 give staminVal 5, so speedMag
		// 4 takes off 0.2.
		Playerstamina-=(speedMag*(staminVal)/100f);
		playerSpeed-=((speedVal-mgameManager.ShopPlayerSpeedBarValue)/100f);
		progressScr._Completion=Playerstamina/100f;
	}
	public void playerStaminaInitial()
	{
		// Resets the bar and all three values to full; this should be called before a match
		// begins.
		progressScr._Completion=1f;
		playerPower=100f;
		playerSpeed=100f;
		Playerstamina=100f;
	}
}
