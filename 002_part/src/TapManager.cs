/*
 * Turns a tap or click during play into a dropped coin. The screen point becomes a ray; if the ray
 * passes through TouchObjectTransform's collider bounds and hits a collider, one coin is taken
 * from the coin label and CoinManager spawns a coin at the tap's x, the target's y and the hit
 * depth. Each drop greys out one TapCoinsBar slot, and taps are refused once every slot is used;
 * EnableBar refills the slots one by one. With no coins left, the coin shop opens instead.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TapManager : MonoBehaviour {

	public GUIScriptOnly guiScript;

	GameManager gameManager;
	CoinManager coinManager;

	/// <summary>
	/// Captured once in Start from TargetFirstScreenTransform. Its screen depth places taps in the
	/// world, its position gives the drop height and minimum depth, and its rotation orients new
	/// coins.
	/// </summary>
	Vector3 firstScreenPosition;
	Vector3 coinsPosition;
	Quaternion coinsRotation;

	ScoreManager scoreManager;

	public Transform TargetFirstScreenTransform = null;
	public Transform TouchObjectTransform = null;

	public List<UIDrawTexture > TapCoinsBar = new List<UIDrawTexture >();

	public int TapCount = 0;

	public Texture2D EnableBarImage = null;
	public Texture2D DisableBarImage = null;

	Bounds bounds;

	void Start()
	{
		gameManager = FindObjectOfType( typeof( GameManager ) ) as GameManager;	
		if( gameManager == null )
		{
			Debug.LogError( "GameManager not found!" );
		}

		coinManager = FindObjectOfType( typeof( CoinManager ) ) as CoinManager;
		if( coinManager == null )
		{
			Debug.LogError( "CoinManager not found!" );
		}
		
		scoreManager = FindObjectOfType( typeof( ScoreManager ) ) as ScoreManager;	
		if( scoreManager == null )
		{
			Debug.LogError( "GameManager not found!" );
		}

		if( TargetFirstScreenTransform )
		{
			firstScreenPosition = Camera.main.WorldToScreenPoint( TargetFirstScreenTransform.position );
			coinsPosition = TargetFirstScreenTransform.position;
			coinsRotation = TargetFirstScreenTransform.rotation;
		}
		else
		{
			Debug.LogError("TargetFirstScreenPosition is not assigned!");
		}
		TapCount = 0;

		// Hides the scene object named TargetObjects, which must exist or this line throws.
		GameObject.Find("TargetObjects").SetActive(false);
	}
	
	void Update() {

		if( gameManager.gameMode == GameManager.GameMode.Playing )
		{
			// A mouse press takes precedence over touches in the same frame; for touch, only the
			// first finger's Began phase counts.
			if( Input.GetMouseButtonDown( 0 ) )
			{
				ConvertTouchPoint( Input.mousePosition );
			}
			else if( Input.touches.Length > 0 )
			{
				Touch touch = Input.touches[0];
				switch( touch.phase )
				{
				case TouchPhase.Began:
						ConvertTouchPoint( touch.position );
						break;
				case TouchPhase.Moved:
					break;
				case TouchPhase.Ended:
					break;
				}
			}
		}

	}
	
	void ConvertTouchPoint( Vector3 touchPosition )
	{
		if( gameManager.gameMode != GameManager.GameMode.Playing )
		{
			return;
		}

		Ray ray;
		RaycastHit hit;
		
		// Uses the target's screen depth, so the tap maps onto the plane at the target's distance
		// from the camera.
		Vector3 onWorldPos = Camera.main.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y, firstScreenPosition.z));
		ray = Camera.main.ScreenPointToRay( touchPosition );

		if( TouchObjectTransform )
		{
			if( TouchObjectTransform.GetComponent<BoxCollider>() != null )
			{
				// bounds keeps its previous value whenever this check fails, so an earlier valid
				// box still applies.
				bounds = TouchObjectTransform.GetComponent<Collider>().bounds;
			}
			else
			{
				Debug.LogError("TouchObjectTransform collaidet is null!");
			}
		}
		else
		{
			Debug.LogError("TouchObjectTransform is not assigned!");
		}

		// Taps are ignored while the GUI script reports an open panel.
		if( !guiScript._isPanelAktif )
		{
			if( bounds.IntersectRay( ray ) )
			{
				if( TapCount < TapCoinsBar.Count )
					if( Physics.Raycast( ray, out hit ) )
					{
						gameManager.SetTapZoneState( false );
						gameManager.SetZeroWait();
						
						// Wall position++
						float wallSetZ = hit.point.z;
						// The drop depth is the hit depth but never below the target's z: a hit at
						// z 2 with the target at z 5 drops at 5.
						if( wallSetZ < coinsPosition.z )
						{
							wallSetZ = coinsPosition.z;
						}

						// Reads and writes the same label text that ScoreManager uses as its coin
						// total; a coin is spent only when the count is above zero.
						int curCount = System.Convert.ToInt32(scoreManager.CoinsCount.GetComponent<UnityEngine.UI.Text>().text);

						if (curCount > 0) {
							curCount--;

							TapBarViev ();
							scoreManager.CoinsCount.GetComponent<UnityEngine.UI.Text> ().text = curCount.ToString ();

							coinManager.GetOneCoin (onWorldPos.x, coinsPosition.y, wallSetZ, coinsRotation);
						} else {
							guiScript.OpenCoinShop ();
						}
					}
			}
			else
			{
				Debug.Log("salah3");
			}
		}
		
	}
	/// <summary>
	/// Greys the slot at TapCount and advances the count; the Count check in ConvertTouchPoint
	/// keeps the index in range.
	/// </summary>
	void TapBarViev()
	{
		TapCoinsBar[TapCount].UI_Data.Image = DisableBarImage;
		TapCount++;	
	}

	/// <summary>
	/// Restores the last greyed slot every 0.06 s by restarting itself until TapCount reaches 0;
	/// with TapCount 3, slots 2, 1 and 0 come back in turn.
	/// </summary>
	public IEnumerator EnableBar()
	{
		if( TapCount  > 0 )
		{
			EnableTapBarImage( TapCount );

			yield return new WaitForSeconds( 0.06f );
			if( TapCount > 0 )
			{
				StartCoroutine( EnableBar() );
			}
		}
	}

	void EnableTapBarImage( int index )
	{
		TapCount--;
		TapCoinsBar[index - 1].UI_Data.Image = EnableBarImage;
		if( TapCount < 0 )
		{
			TapCount = 0;
		}
	}
}
