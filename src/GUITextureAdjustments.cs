/*
 * Rescales a GUI element's position and size once, at Start, so a layout built for a 4:3 landscape
 * or 3:4 portrait screen fits the actual aspect ratio. Start picks the reference ratio from the
 * orientation and sets mfResMultiplier to reference divided by actual. It then calls the landscape
 * routine, which works on x, or the portrait routine, which works on y.
 */
using UnityEngine;

public class GUITextureAdjustments: MonoBehaviour
{
	#region Intialization

    public bool _AdjustSizeAccordingToScreen = true;
    public eGUIAlignment _Alignment;
    [HideInInspector]
    public float mfDefaultResolution = 1.3333334f;

    private float mfResMultiplier = 1f;
    private float mfCurrentResolution;
    private bool mbAlreadyAdjusted;
    private bool mbLandscape;

	#endregion

	void Start()
	{
	    if (Screen.width > Screen.height)
	    {
	        mfDefaultResolution = 1.3333334f;
	        mbLandscape = true;
	    }
	    else
	    {
	        mfDefaultResolution = 0.75f;
	        mbLandscape = false;
	    }
	    // Example: a 1920×1080 landscape screen gives 1.7778, so the multiplier is 1.3333 / 1.7778
	    // = 0.75. A square screen takes the portrait branch.
	    mfCurrentResolution = (float) Screen.width/Screen.height;

	    mfResMultiplier = mfDefaultResolution/mfCurrentResolution;

	    if (mbLandscape)
	    {
	        AdjustAlignmentForLandscape();
	    }
	    else
	    {
	        AdjustAlignmentForPortrait();
	    }
	}
    private void AdjustAlignmentForLandscape()
    {
        // The flag stops a second call from compounding the scaling on a transform that is already
        // adjusted.
        if (!mbAlreadyAdjusted)
        {
            Vector3 lPosScale = gameObject.transform.localPosition;
            int lPosCorrection = 0;
            // The cast truncates toward zero, so only the fractional part of x is adjusted and the
            // whole part is added back at the end. lMultiplier is the sign of that fraction.
            lPosCorrection = (int) lPosScale.x;
            lPosScale.x -= lPosCorrection;

            int lMultiplier = 1;
            if (lPosScale.x < 0)
            {
                lMultiplier = -1;
            }

            switch (_Alignment)
            {
                // Center alignment shrinks the offset from ±0.5 by the multiplier: x = 0.8 with
                // 0.75 gives 0.5 + 0.3 × 0.75 = 0.725.
                case eGUIAlignment.Align_Center:
                    lPosScale.x -= 0.5f*lMultiplier;
                    lPosScale.x *= mfResMultiplier;
                    lPosScale.x += 0.5f*lMultiplier;
                    break;
                case eGUIAlignment.Align_Left:
                    if (lMultiplier == 1)
                    {
                        lPosScale.x *= mfResMultiplier;

                    }
                    else
                    {
                        // Negative left-aligned values are measured from -1: x = -0.2 becomes
                        // -0.8, then -0.6, then -0.4.
                        lPosScale.x = 1*lMultiplier - lPosScale.x;
                        lPosScale.x *= mfResMultiplier;
                        lPosScale.x = 1*lMultiplier - lPosScale.x;

                    }
                    break;
                case eGUIAlignment.Align_Right:
                    if (lMultiplier == 1)
                    {
                        // Positive right-aligned values have their distance from 1 scaled: x = 0.8
                        // becomes 0.2, then 0.15, then 0.85.
                        lPosScale.x = 1 - lPosScale.x;
                        lPosScale.x *= mfResMultiplier;
                        lPosScale.x = 1 - lPosScale.x;
                    }
                    else
                    {
                        lPosScale.x *= mfResMultiplier;
                    }
                    break;
                // Up and Down alignments leave the position unchanged here, though the scale below
                // is still applied.
                default:
                    break;
            }


            lPosScale.x += lPosCorrection;
            gameObject.transform.localPosition = lPosScale;

            Vector3 lScale = gameObject.transform.localScale;

            // Only the x scale changes, by the same multiplier, so a multiplier of 0.75 narrows
            // the element by a quarter.
            if (_AdjustSizeAccordingToScreen)
            {
                lScale.x *= mfResMultiplier;
                gameObject.transform.localScale = lScale;

            }
            mbAlreadyAdjusted = true;
        }

    }

    /// <summary>
    /// Mirrors the landscape routine on y but divides by the multiplier. A 9:16 portrait screen
    /// gives 0.75 / 0.5625 = 1.3333, so offsets and height shrink to three quarters.
    /// </summary>
    private void AdjustAlignmentForPortrait()
    {
        if (!mbAlreadyAdjusted)
        {
            Vector3 lPosScale = gameObject.transform.localPosition;
            int lPosCorrection = 0;
            lPosCorrection = (int) lPosScale.y;
            lPosScale.y -= lPosCorrection;

            int lMultiplier = 1;
            if (lPosScale.y < 0)
            {
                lMultiplier = -1;
            }

            switch (_Alignment)
            {
                case eGUIAlignment.Align_Center:
                    lPosScale.y -= 0.5f*lMultiplier;
                    lPosScale.y /= mfResMultiplier;
                    lPosScale.y += 0.5f*lMultiplier;
                    break;
                case eGUIAlignment.Align_Down:
                    if (lMultiplier == 1)
                    {
                        lPosScale.y /= mfResMultiplier;

                    }
                    else
                    {
                        lPosScale.y = 1*lMultiplier - lPosScale.y;
                        lPosScale.y /= mfResMultiplier;
                        lPosScale.y = 1*lMultiplier - lPosScale.y;

                    }
                    break;
                case eGUIAlignment.Align_Up:
                    if (lMultiplier == 1)
                    {
                        lPosScale.y = 1 - lPosScale.y;
                        lPosScale.y /= mfResMultiplier;
                        lPosScale.y = 1 - lPosScale.y;
                    }
                    else
                    {
                        lPosScale.y /= mfResMultiplier;
                    }
                    break;
                // Left and Right fall through here, so y is left unchanged while the height is
                // still rescaled.
                default:
                    break;
            }


            lPosScale.y += lPosCorrection;
            gameObject.transform.localPosition = lPosScale;

            Vector3 lScale = gameObject.transform.localScale;

            if (_AdjustSizeAccordingToScreen)
            {
                lScale.y /= mfResMultiplier;
                gameObject.transform.localScale = lScale;

            }
            mbAlreadyAdjusted = true;
        }

    }
}
