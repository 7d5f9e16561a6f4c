using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades an Image, or a RawImage if one exists, from alpha 0 to 1 over fDuration milliseconds. It
/// is stepped in FixedUpdate.
/// </summary>
public class FadeIn : MonoBehaviour
{
    // ----- Member -----
    private bool  bFinish;         //  F   =>  Fade-In player is works properly or not.
    private float fAlpha;          //  F   =>  Alpha value of UI or Sprite.           <float value>
    private float fAlphaDelta;     //  F   =>  Actually that's deltaTime per Second.  <float value>
    private bool  bIsCalculateDelta; //  F   =>  If calculate deltaTime once time, You don't calculate.
                                    //          This is used in order to prevent double calculate.
    private float fPassedTime;
    // ----- Member -----

    public bool   bFadeIn;         //  F   =>  Actualy you want that using working time.
    // ----- Parameters -----
    public float  fDuration;       //  F   =>  Actually you want to work time.        <FadeTime> :  
    // ----- Parameters -----

    // ----- Method -----
    private void Start()
    {
        bFinish = false;
        fAlpha  = 0.0f;
    }

    private void FixedUpdate()
    {
        if ( true == bFadeIn )
        {
            // calculate Delta.
            if ( false == bIsCalculateDelta )
            {
                // fDuration is in milliseconds, so this gives alpha per second. For example, 500
                // ms gives 2 per second. A zero fDuration makes this infinity, and the fade
                // completes on the first step.
                fAlphaDelta =  1000.0f  /  fDuration;
                bIsCalculateDelta = true;
                // bFadeIn is true here, so this always clears bFinish.
                bFinish = !bFadeIn;

                fAlpha = 0.0f;
            }

            // accumulate passed time and Alpha value.
            fPassedTime += Time.fixedDeltaTime;
            fAlpha     += fAlphaDelta * Time.fixedDeltaTime;
            // This clamp handles any overshoot, because alpha is stepped by the fixed timestep.
            if ( 1.0f <= fAlpha )
            {
                fAlpha = 1.0f;
            }

            // Text, Image sprite render.
			if ( null == gameObject.GetComponent<RawImage>() )
				gameObject.GetComponent<Image>().color = new Color ( 1, 1, 1, fAlpha );
			else
            	gameObject.GetComponent<RawImage>().color = new Color ( 1, 1, 1, fAlpha );

            // Completion is decided by elapsed time, not alpha, and the final alpha is forced to
            // exactly 1 afterwards.
            if ( fPassedTime * 1000.0f >= fDuration )
            {
                // set time and Alpha value
				if ( null == gameObject.GetComponent<RawImage>() )
					gameObject.GetComponent<Image>().color = new Color ( 1, 1, 1, 1.0f );
				else
                	gameObject.GetComponent<RawImage>().color = new Color ( 1, 1, 1, 1.0f );
                bFadeIn = false;
                bFinish = true;
                fPassedTime = 0;
            }
        }
    }
    /// <summary>
    /// Restarts the fade from 0 at once. The per-second rate is recomputed on the next FixedUpdate,
    /// so a changed fDuration takes effect.
    /// </summary>
    public  void    StartMethod()
    {
        bFadeIn = true;
        bFinish = false;

        bIsCalculateDelta = false;

		if ( null == gameObject.GetComponent<RawImage>() )
			gameObject.GetComponent<Image>().color = new Color ( 1, 1, 1, 0.0f );
		else
        	gameObject.GetComponent<RawImage>().color = new Color ( 1, 1, 1, 0.0f );

        fPassedTime = 0;
    }
    /// <summary>
    /// Stays true after completion until the next StartMethod.
    /// </summary>
    public bool ChkIsFinish()
    {
        return bFinish;
    }
    // ----- Method -----
}
