using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This mirrors FadeIn but runs alpha from 1 to 0. It can also deactivate its own object when
/// finished.
/// </summary>
public class FadeOut : MonoBehaviour
{
    // ----- Member -----
    private bool  bFinish;         //  F   =>  Fade-Out player is works properly or not.
    private float fAlpha;          //  F   =>  Alpha value of UI or Sprite.           <float value>
    private float fAlphaDelta;     //  F   =>  Actually that's deltaTime per Second.  <float value>
    private bool  bIsCalculateDelta; //  F   =>  If calculate deltaTime once time, You don't calculate.
                                     //          This is used in order to prevent double calculate.
    
    private float fPassedTime;
    // ----- Member -----

    // ----- Parameters -----
    public bool   bFadeOut;        //  F   =>  Actualy you want that using working time.
    public float  fDuration;       //  F   =>  Actually you want to work time.        <FadeTime> :  
    public bool   bAutoDisable = true;
    // ----- Parameters -----

    // ----- Method -----
    private void Start()
    {
        bFinish = false;
        fAlpha  = 0.0f;
    }

    private void FixedUpdate()
    {
        if ( true == bFadeOut )
        {
            // calculate Delta.
            if ( false == bIsCalculateDelta )
            {
                // This is per second from milliseconds. For example, 250 ms gives 4 per second.
                fAlphaDelta =  1000.0f  /  fDuration;
                bIsCalculateDelta = true;
                bFinish = !bFadeOut;

                // The fade always restarts from fully opaque, whatever alpha is currently shown.
                fAlpha = 1.0f;
            }

            // accumulate passed time and Alpha value.
            fPassedTime += Time.fixedDeltaTime;
            fAlpha     -= fAlphaDelta * Time.fixedDeltaTime;
            if ( 0.0f >= fAlpha )
            {
                fAlpha = 0.0f;
            }

            // Text, Image sprite render.
			if ( null == gameObject.GetComponent<RawImage>() )
				gameObject.GetComponent<Image>().color = new Color ( 1, 1, 1, fAlpha );
			else
            	gameObject.GetComponent<RawImage>().color = new Color ( 1, 1, 1, fAlpha );

            if ( fPassedTime * 1000.0f >= fDuration )
            {
                // set time and Alpha value
				if ( null == gameObject.GetComponent<RawImage>() )
					gameObject.GetComponent<Image>().color = new Color ( 1, 1, 1, 0.0f );
				else
                	gameObject.GetComponent<RawImage>().color = new Color ( 1, 1, 1, 0.0f );

                bFadeOut = false;
                bFinish = true;
                fPassedTime = 0;

                // Deactivating stops FixedUpdate, so the object must be re-enabled before another
                // StartMethod will run.
                if ( true == bAutoDisable )
                {
                    this.gameObject.SetActive ( false );
                }

            }
        }
    }
    /// <summary>
    /// Unlike FadeIn, this does not write alpha straight away. The colour only changes on the next
    /// FixedUpdate.
    /// </summary>
    public  void    StartMethod()
    {
        bFadeOut = true;
        bFinish = false;
        bIsCalculateDelta = false;

        fPassedTime = 0;
    }
    public bool ChkIsFinish()
    {
        return bFinish;
    }


    // ----- Method -----
}
