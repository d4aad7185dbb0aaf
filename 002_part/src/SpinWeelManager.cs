/*
 * Runs a spinning prize wheel drawn with immediate-mode GUI. StartWeel accelerates the wheel at
 * 250 degrees per second squared up to 360 degrees per second, StopWeel switches it to
 * deceleration, and OnGUI advances the angle through WeelRun on each GUI call. When the speed
 * reaches zero, the angle snaps to the nearest of twenty 18-degree slots, the slot's coinsCount
 * entry is credited through ScoreManager and a message is shown. CloseWeel hides the wheel three
 * seconds later. InitWeelMode puts GameManager in ViewMenu mode, and CloseWeel sets it back to
 * Playing.
 */
using UnityEngine;

public class SpinWeelManager : MonoBehaviour
{
		//================================================================================
		//================================================================================
		private enum ActionState
		{
				Start,
				Spinning,
				Stoped,
				Stop
		}
	
		public UIDrawTexture texture_wheel;
		public UIDrawTexture texture_wheel_bg;
		public UIDrawTexture texture_pin;
		public UIButton StartButton;
		public UIButton StopButton;
		public UILabel ViewerText;
		public UIPanel SpeenWeel;
		
		public int[] coinsCount;
		
		public static SpinWeelManager instance;
	
		/// <summary>
		/// Angle is in degrees, speed in degrees per second and acceleration in degrees per second
		/// squared; prevTime is the Time.time of the previous WeelRun.
		/// </summary>
		float angleVelocity = 0.0f;
		float angleAcceleration = 0.0f;
		float angleCurrent = 0.0f;
		float maxVelocity = 0.0f;
		float prevTime;
		ActionState actionState = ActionState.Start;
	
		/// <summary>
		/// Multiplies angleAcceleration: it is 1 while spinning up and smaller near the end of a
		/// stop, so the wheel creeps into place.
		/// </summary>
		float factor;
		float time;

		public GameObject[] ClosePanel;
	
		void Awake()
		{
			instance = this;
		}
	
		/// <summary>
		/// Resets the wheel to rest and hides every ClosePanel object; CloseWeel shows them again.
		/// </summary>
		public void InitWeelMode()
		{
			if( GameManager.instance )
			{
				GameManager.instance.gameMode = GameManager.GameMode.ViewMenu;
			}
			
			angleVelocity = 0.0f;
			angleAcceleration = 0.0f;
			angleCurrent = 0.0f;
			actionState = ActionState.Start;

			if( ClosePanel.Length > 0 )
			{
				foreach( GameObject item in ClosePanel )
				{
					item.SetActive( false );
				}
			}
		}
		
		public void SetState( WeelButton.Init init )
		{
			if( init == WeelButton.Init.Start )
			{
				StartWeel();
			}
			else 
			{
				StopWeel();
			}
		}
	
		/// <summary>
		/// Each start begins from rest: speed 0, rising by 250 per second to the 360 cap, so full
		/// speed comes after about 1.44 s.
		/// </summary>
		public void StartWeel()
		{
			if( StartButton != null )
			{
				StartButton.transform.gameObject.SetActive( false );
			}
			if( StopButton != null )
			{
				StopButton.transform.gameObject.SetActive( true );
			}
			
			actionState = ActionState.Spinning;	
			angleVelocity = 0.0f;
			angleAcceleration = 250.0f;
			maxVelocity = 360.0f;
			prevTime = Time.time;
	
		}
	
		/// <summary>
		/// Ignored unless the wheel is spinning, so a stop before a start or during slowdown does
		/// nothing.
		/// </summary>
		public void StopWeel()
		{
			if( actionState == ActionState.Spinning )
			{
				actionState = ActionState.Stoped;
				angleAcceleration = -180.0f;
			}
		}
		
		/// <summary>
		/// Integrates speed, then angle, over the time since the last call; with run false it only
		/// redraws at the current angle.
		/// </summary>
		void WeelRun( bool run )
		{
			if( run )
			{								
				time = Time.time;
	
				// OnGUI runs for several events per frame, but Time.time stays the same within a
				// frame, so the later calls add zero.
				angleVelocity += ( time - prevTime ) * angleAcceleration * factor;
				// Only the upper limit is clamped here; OnGUI enforces the lower bound of 0 after
				// the call.
				if( angleVelocity >= maxVelocity)
				{
					angleVelocity = maxVelocity;
				}

				angleCurrent += angleVelocity * (time-prevTime);
				
				// Wraps the angle into 0-360, keeping the fraction.
				if( angleCurrent >= 360.0f )
				{
					angleCurrent %= 360.0f;
				}
			}
			prevTime=time;	
		
			DrawTexture( ( Texture2D )texture_wheel.UI_Data.Image, texture_wheel.RectElement, angleCurrent );
			DrawTexture( ( Texture2D )texture_wheel_bg.UI_Data.Image, texture_wheel_bg.RectElement, 0.0f );
			DrawTexture( ( Texture2D )texture_pin.UI_Data.Image, texture_pin.RectElement, 0.0f );
	
			DrawTexture( StartButton.UI_Data.Style.normal.background, StartButton.RectElement, 0.0f );
			DrawTexture( StopButton.UI_Data.Style.normal.background, StopButton.RectElement, 0.0f );
		}

		/// <summary>
		/// Every texture rotates about the wheel's centre, not its own, and an angle of 0 draws it
		/// unrotated. GUI.matrix is saved and restored so the rotation does not carry over to later
		/// draws.
		/// </summary>
		void DrawTexture( Texture2D _texture, Rect _rect, float _angle )
		{
			Vector2 pivotPoint	= new Vector2( texture_wheel.RectElement.x + texture_wheel.RectElement.width / 2f, texture_wheel.RectElement.y + texture_wheel.RectElement.height / 2f );
			Matrix4x4 matrix	= GUI.matrix;
			
			GUIUtility.RotateAroundPivot( _angle,pivotPoint);
			
			GUI.DrawTexture( _rect, _texture );
			GUI.matrix = matrix;
		}
	
		void OnGUI()
		{
			if( actionState == ActionState.Spinning )
			{
				factor = 1.0f;
				WeelRun( true );
			}
			else if( actionState == ActionState.Stoped )
			{				
				// Above 100 degrees per second, factor keeps its last value of 1 from spinning, so
				// the wheel slows at 180. Below 100 it slows at 18, below 10 at 15.3 and below 5
				// at 12.6 degrees per second squared.
				if( angleVelocity < 5.0f )
				{
					factor = 0.07f;
				}
				else if( angleVelocity < 10.0f )
				{
					factor = 0.085f;
				}
				else if( angleVelocity < 100.0f )
				{
					factor = 0.1f;
				}
				
				WeelRun( true );
				
				if( angleVelocity < 0.0f )
				{
					angleVelocity = 0.0f;
				}
				
				if( angleVelocity == 0.0f )
				{
					actionState = ActionState.Stop;
					
					// Snaps to the nearest multiple of 18, rounding a remainder of 9 or more
					// upward: 100 degrees has remainder 10, so it becomes 108, which is slot 6.
					float angle = angleCurrent;
					float rem = angle % 18.0f;
	
					angle -= rem;
					
					if( rem >= 9.0f )
					{
						angle += 18.0f;
					}
					
					// An angle that rounds up to 360 is slot 0.
					angleCurrent = angle % 360.0f;
								
					// The index runs from 0 to 19, so coinsCount needs at least twenty entries.
					int index = ( int )angleCurrent / 18;
					int count = coinsCount[index];
	
					if( ScoreManager.instance )
					{
						ScoreManager.instance.SetPartyCoinsCount( count );
					}

					ViewText( count );

					// The result stays on screen for three seconds before CloseWeel restores the
					// buttons and panels.
					Invoke( "CloseWeel", 3.0f );
				}
			}
			else if( actionState == ActionState.Stop )
			{
				WeelRun( false );
			}
		}
		
		void ViewText( int _coinsCount )
		{
			if( ViewerText != null )
			{
				ViewerText.transform.gameObject.SetActive( true );
				ViewerText.UI_Data.Text = "You just won " + _coinsCount + " coins!";
			}

		}
	
		/// <summary>
		/// ClosePanel objects come back only when SpeenWeel is set; the Start state stops OnGUI
		/// from drawing the wheel.
		/// </summary>
		void CloseWeel()
		{
			if( ViewerText != null )
			{	
				ViewerText.transform.gameObject.SetActive( false );
			}

			if( StartButton != null )
			{
				StartButton.transform.gameObject.SetActive( true );
			}
			
			if( StopButton != null )
			{
				StopButton.transform.gameObject.SetActive( false );
			}
			
			if( SpeenWeel != null )
			{
				SpeenWeel.gameObject.SetActive( false );

				if( ClosePanel.Length > 0 )
				{
					foreach( GameObject item in ClosePanel )
					{
						item.SetActive( true );
					}
				}
			}

			if( GameManager.instance )
			{
				GameManager.instance.gameMode = GameManager.GameMode.Playing;
			}
			
			actionState = ActionState.Start;
		}
}
