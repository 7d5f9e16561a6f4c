/*
 * Turns a circular screen area into a button. Each frame it reads touches on Android and iPhone,
 * or mouse button 0 elsewhere, and maps the point into a 1280 by 720 space centred on the screen.
 * It tests that point against a circle, then sends the configured message names for press, hold
 * and release to goTarget, with separate names for inside and outside. bTouchInRange carries state
 * across frames, so the click message fires only for a press that began inside and never left.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICircleTouchDir : MonoBehaviour
{
	//----- Parameters -----
	public      int             iTouchSound = -1;
	
	/// <summary>
	/// When false, SetAlpha leaves the image colour untouched.
	/// </summary>
	public      bool            bTouchAlpha = true; 
	public	GameObject	goTarget;
	/// <summary>
	/// Gates only the in-area messages and dimming; out-area messages are still sent.
	/// </summary>
	public	bool		bTouchActive = true;
	
	/// <summary>
	/// Method names sent to goTarget; an empty name sends nothing.
	/// </summary>
	public	string		stBeganInArea = string.Empty;
	public	string		stMovedInArea = string.Empty;
	public	string		stEndedInArea = string.Empty;
	
	/// <summary>
	/// Start copies this many entries of iParameter into objParameter, so iParameter needs at least
	/// that many; zero sends messages with no argument.
	/// </summary>
	public	int             iParameterSize;
	public  int[]           iParameter;
	public  object[]        objParameter;
	
	/// <summary>
	/// Centre of the hit circle in the centred 1280 by 720 space: origin at screen centre, x to the
	/// right, y up.
	/// </summary>
	public	Vector2		v2TouchCenter = new Vector2(1,1);
	/// <summary>
	/// Same units as v2TouchCenter; compared squared, so a point exactly on the edge counts as
	/// inside.
	/// </summary>
	public	int		iRadius = 100;
	
	public	string 		stBeganOutArea = string.Empty;
	public	string 		stMovedOutArea = string.Empty;
	public	string 		stEndedOutArea = string.Empty;
	
	public	string 		stClickInArea = string.Empty;
	//----- Parameters -----


	int             touchNum;
	/// <summary>
	/// Set on a press that starts inside, cleared on any frame the point is outside; gates the
	/// click message.
	/// </summary>
	bool		bTouchInRange;
	Color		imageColor;
	Image		image_ui;
	SpriteRenderer		image_sr;

	public	UITouchManager	scptUIManager;
	//-------------------------------------------------------------------------
	void	Start () 
	{ 
		touchNum	= 0;
		
		if (iParameterSize == 0)
		{
			objParameter = null;
		}
		else
		{
			objParameter = new object[iParameterSize];
			for (int i = 0; i < iParameterSize; ++i)
			{
				objParameter[i] = iParameter[i];
			}
		}
		
		if ( null != GetComponent<Image>() )
		{
			image_ui = GetComponent<Image> ();
		}
		else if ( null != GetComponent<SpriteRenderer>() )
		{
			image_sr = GetComponent<SpriteRenderer>();
		}
	}
	void	Update () 
	{ 
		if ( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
		{
			TouchUpdate_Android();
		}
		else
		{
			ClickUpdate_Window();
		}
	}

	//UI터치 업데이트 안드로이드
	//-------------------------------------------------------------------------
	public	void	TouchUpdate_Android()
	{
		if (Input.touchCount > 0)
		{
			//터치포인트가 1개
			if ( 1 == Input.touchCount)
			{
                Vector3 v3PosConvert;
                Vector3 v3Mouse;

				touchNum = 0;
                v3Mouse = Input.GetTouch ( touchNum ).position;
                // One touch: the left half of the viewport marks the first direction touch and
                // goes on; the right half marks the second and returns, skipping the hit test.
                v3PosConvert = Camera.main.ScreenToViewportPoint ( v3Mouse );

				//왼쪽 화면이면
                if ( 0.5f >= v3PosConvert.x )
				{
					scptUIManager.SetDirectionTouchFirst();
				}
				else //오른쪽화면이면
				{
					scptUIManager.SetDirectionTouchSecond();
					return;
				}
			}
			//터치포인트가 2개
			else if ( 1 < Input.touchCount )
			{
                // Two or more touches: only the first two are compared, the leftmost picks the
                // direction touch, and touchNum becomes the index the manager returns.
                if ( Input.GetTouch(0).position.x <= Input.GetTouch(1).position.x)
                {
                    scptUIManager.SetDirectionTouchFirst();
                    touchNum = scptUIManager.GetDirectionTouchNumber();
                }
                else
                {
                    scptUIManager.SetDirectionTouchSecond();
                    touchNum = scptUIManager.GetDirectionTouchNumber();
                }
			}

			//원하는 범위에 터치가 되었으면.
			if( ChkTouchHit( touchNum ) )
			{
				// If goTarget is null or bTouchActive is false, a press inside does nothing at
				// all, not even dimming.
				if ( null != goTarget && true == bTouchActive )
				{
					if ( Input.GetTouch(touchNum).phase == TouchPhase.Began ) //첫 터치
					{
						SetAlpha( 0.5f );

						SendMessage( stBeganInArea );

						bTouchInRange = true;
					}
					else if ( Input.GetTouch(touchNum).phase == TouchPhase.Moved ) //터치가 움직였을때
					{
						SetAlpha ( 0.5f );

						SendMessage( stMovedInArea );

					}
					else if ( Input.GetTouch(touchNum).phase == TouchPhase.Ended ) //터치가 끝남
					{
						SetAlpha ( 1.0f );

						SendMessage( stEndedInArea );


						// Example: press inside, drag out for a frame, drag back and release;
						// bTouchInRange was cleared, so no click.
						if ( string.Empty != stClickInArea && true == bTouchInRange )
						{
							SendMessage( stClickInArea );
							PlaySound();
						}
					}
				}
			}
			//아닐시 해당 행동.
			else
			{
				// Runs whatever goTarget and bTouchActive are; if no phase matches, it only
				// restores full alpha.
				SetAlpha( 1.0f );
				if ( Input.GetTouch(touchNum).phase == TouchPhase.Began ) //첫 터치
				{
					SendMessage( stBeganOutArea );
				}
				else if ( Input.GetTouch(touchNum).phase == TouchPhase.Moved ) //터치가 움직였을때
				{
					SendMessage( stMovedOutArea );
				}
				else if ( Input.GetTouch(touchNum).phase == TouchPhase.Ended ) //터치가 끝남
				{
					SendMessage( stEndedOutArea );
				}

				bTouchInRange = false;
			}
		}
	}

	//UI윈도우 업데이트
	//-------------------------------------------------------------------------
	public	void	ClickUpdate_Window()
	{
		//원하는 범위에 터치가 되었으면.
		if( ChkClickHit( 0 ) )
		{
			if ( null != goTarget && true == bTouchActive )
			{
				// GetMouseButton is true on every held frame, so the moved message repeats even
				// when the mouse is still.
				if ( Input.GetMouseButtonDown( 0 ) ) //첫 터치
				{
					SetAlpha( 0.5f );

					SendMessage( stBeganInArea );

					bTouchInRange = true;
				}
				else if ( Input.GetMouseButton( 0 ) ) //터치가 움직였을때
				{
					SetAlpha ( 0.5f );

					SendMessage( stMovedInArea );

				}
				else if ( Input.GetMouseButtonUp( 0 ) ) //터치가 끝남
				{
					SetAlpha ( 1.0f );

					SendMessage( stEndedInArea );


					if ( string.Empty != stClickInArea && true == bTouchInRange )
					{
						SendMessage( stClickInArea );
						PlaySound();
					}
				}
			}
		}
		//아닐시 해당 행동.
		else
		{
			SetAlpha( 1.0f );
			if ( Input.GetMouseButtonDown(0) ) //첫 터치
			{
				SendMessage( stBeganOutArea );
			}
			else if ( Input.GetMouseButton(0) ) //터치가 움직였을때
			{
				SendMessage( stMovedOutArea );
			}
			else if ( Input.GetMouseButtonUp(0) ) //터치가 끝남
			{
				SendMessage( stEndedOutArea );
			}
            
			bTouchInRange = false;
		}
	}

	//-------------------------------------------------------------------------
    private bool ChkTouchHit( int touchNum )
	{
        Vector3     v3PosConvert;
        Vector3 v3Touch = Input.GetTouch(touchNum).position;
        v3PosConvert = Camera.main.ScreenToViewportPoint( v3Touch );

        // Example: viewport (0.75, 0.25) doubles to (1.5, 0.5) and maps to (320, -180); the screen
        // edges map to ±640 and ±360 whatever the real resolution.
        v3PosConvert = v3PosConvert * 2.0f;
        v3PosConvert.x = (v3PosConvert.x - 1.0f) * 1280.0f / 2.0f;
        v3PosConvert.y = (v3PosConvert.y - 1.0f) * 720.0f  /  2.0f;

		// Example with the default centre (1, 1) and radius 100: the point (61, 81) gives 3600 +
		// 6400 = 10000, equal to 100², so it hits.
		if ( ((v3PosConvert.x - v2TouchCenter.x) * (v3PosConvert.x - v2TouchCenter.x)) +  ((v3PosConvert.y - v2TouchCenter.y) * (v3PosConvert.y - v2TouchCenter.y)) <= iRadius * iRadius )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	private bool ChkClickHit( int touchNum )
	{
        Vector3     v3PosConvert;
        Vector3 v3Mouse = Input.mousePosition;
        v3PosConvert    = Camera.main.ScreenToViewportPoint(v3Mouse );

        v3PosConvert    = v3PosConvert * 2.0f;
        v3PosConvert.x  = (v3PosConvert.x - 1.0f) * 1280.0f / 2.0f;
        v3PosConvert.y  = (v3PosConvert.y - 1.0f) * 720.0f  /  2.0f;

		if ( ((v3PosConvert.x - v2TouchCenter.x) * (v3PosConvert.x - v2TouchCenter.x)) +  ((v3PosConvert.y - v2TouchCenter.y) * (v3PosConvert.y - v2TouchCenter.y)) <= iRadius * iRadius )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	//-------------------------------------------------------------------------


	// SetTouchNumber..
	//-------------------------------------------------------------------------
	public	void	SetTouchNumber( int num )
	{
		touchNum = num;
	}

	//메서드 전송 메서드
	//-------------------------------------------------------------------------
	public	void	SendMessage( string stTargetMessage )
	{
        // DontRequireReceiver means a name with no matching method on goTarget is ignored instead
        // of logging an error.
        if (stTargetMessage != string.Empty && null != goTarget)
        {
            if (iParameterSize != 0)
            {
                goTarget.SendMessage(stTargetMessage, objParameter, SendMessageOptions.DontRequireReceiver);
            }
	        else
	        {
                goTarget.SendMessage(stTargetMessage, SendMessageOptions.DontRequireReceiver);
            }
        }
	}
	//터치사운드 연결
	//-------------------------------------------------------------------------
	public	void	PlaySound()
	{
		// Looked up by name on each call; no sound plays if it is absent or iTouchSound is -1.
		GameObject go =	GameObject.Find ( "Obj_SoundManager" );
		
		if( go != null && -1 != iTouchSound )
		{
			go.GetComponent<SoundManager>().StartEffectSound( iTouchSound );
		}
	}
	//-------------------------------------------------------------------------
	
	
	//Alpha요소 변경
	//-------------------------------------------------------------------------
	public	void	SetAlpha( float alpha )
	{
		if ( bTouchAlpha )
		{
			imageColor.r = 1.0f;
			imageColor.g = 1.0f;
			imageColor.b = 1.0f;
			imageColor.a = alpha;
			
            if ( null != image_ui )
            {
                image_ui.color = imageColor;
            }
            if ( null != image_sr )
            {
                image_sr.color = imageColor;
            }
		}
	}
}
