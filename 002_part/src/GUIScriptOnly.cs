using UnityEngine;

/// <summary>
/// Opens and closes the exit dialog, the offer-wall chooser and the coin shop.
/// </summary>
public class GUIScriptOnly : MonoBehaviour
{
	public GameObject ExitPanel;
	public GameObject PilihOfferwall;

	// True while the exit dialog is open; TapManager drops no coin then.
	[HideInInspector]
	public bool _isPanelAktif;

	public void OpenExit()
	{
		ExitPanel.SetActive(true);
		_isPanelAktif = true;
	}

	public void CloseExit()
	{
		ExitPanel.SetActive(false);
		_isPanelAktif = false;
	}

	public void ClosePilihOfferwall()
	{
		PilihOfferwall.SetActive(false);
	}

	public void OpenCoinShop()
	{
		GameManager.instance.ShopAlertView();
	}
}
