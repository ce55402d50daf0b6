/*
 * Draggable slider that maps its indicator's position inside a background's extent to a value
 * between _MinValue and _MaxValue, and keeps the indicator position in PlayerPrefs. Start
 * schedules StoreValue for 0.2 seconds later. StoreValue saves a default position on first run,
 * derives the boundaries from the background's position and scale, places the indicator and
 * computes _CurrentValue. Only after that does it set mControlStart, so Update ignores input until
 * then. A drag starts when a mouse press hits the indicator's GUITexture and follows the pointer
 * while it stays inside the boundaries. On release the reached position is written back under
 * _StoreDataValue.
 */
using UnityEngine;

public class CustomSlider : MonoBehaviour
{
    /// <summary>
    /// Horizontal drives the x axis and Vertical the y axis. With None, no drag can start, so
    /// nothing is saved on release.
    /// </summary>
    public enum eSliderMovingType
    {
        None = 0,
        Horizontal,
        Vertical
    }

    public Transform _BackGround;
    public Transform _IndiCator;
    public eSliderMovingType _CurrentSliderDir = eSliderMovingType.None;

    /// <summary>
    /// Lower and upper edges of the background along the active axis, in its local units, set once
    /// in StoreValue.
    /// </summary>
    float mMinBoundry = 0.0f;
    float mMaxBoundry = 0.0f;
    /// <summary>
    /// Stays false until StoreValue has set the boundaries, so input is ignored before then.
    /// </summary>
    bool mControlStart = false;
    Vector3 mViewRectPosOffset;

    public float _CurrentValue = 0.0f;
    public float _MinValue = 0.0f;
    public float _MaxValue;

    /// <summary>
    /// True from a mouse press on the indicator until the next release.
    /// </summary>
    bool mFirstTimeHit = false;

    public float _PreviousStoreValue = 0.0f;
    /// <summary>
    /// PlayerPrefs key for the indicator's saved position.
    /// </summary>
    public string _StoreDataValue;

    /// <summary>
    /// PlayerPrefs key of an int flag that is set to 1 once a default position has been saved.
    /// </summary>
    public string _StoreFirstTime;

    void Start()
    {
        Invoke("StoreValue", 0.2f);
        mViewRectPosOffset = new Vector3(Camera.main.rect.x * Screen.width, Camera.main.rect.y * Screen.height, 0.0f);
    }

    void Update()
    {
        // The release check runs before the drag handling. On the release frame the position saved
        // is the one reached in earlier frames.
        if (Input.GetMouseButtonUp(0) && mControlStart && mFirstTimeHit)
        {
            mFirstTimeHit = false;
            if (_CurrentSliderDir == eSliderMovingType.Horizontal)
            {
                _PreviousStoreValue = _IndiCator.localPosition.x;
                PlayerPrefs.SetFloat(_StoreDataValue, _PreviousStoreValue);
            }
            else
            {
                _PreviousStoreValue = _IndiCator.localPosition.y;
                PlayerPrefs.SetFloat(_StoreDataValue, _PreviousStoreValue);
            }
        }


        if (mControlStart)
        {
            switch (_CurrentSliderDir)
            {
                case eSliderMovingType.Horizontal:
                    if (Input.GetMouseButtonDown(0) && _IndiCator.GetComponent<GUITexture>().HitTest(Input.mousePosition))
                    {
                        mFirstTimeHit = true;
                    }
                    if (mFirstTimeHit)
                    {
                        Vector3 viewportPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
                        // The pointer's viewport coordinate is compared with boundaries taken from
                        // local position and scale. Outside them the indicator is not clamped and
                        // simply stays at its last valid spot.
                        if (viewportPos.x >= mMinBoundry && viewportPos.x <= mMaxBoundry)
                        {
                            _IndiCator.localPosition = new Vector3(viewportPos.x, _IndiCator.localPosition.y, _IndiCator.localPosition.z);
                            // Linear map from the boundaries to the value range. With a range of 0
                            // to 100 and boundaries of 0.3 to 0.7, x = 0.5 gives 100 / 0.4 * 0.2 =
                            // 50.
                            _CurrentValue = (_MaxValue - _MinValue) / (mMaxBoundry - mMinBoundry) * (_IndiCator.localPosition.x - mMinBoundry) + _MinValue;
                        }
                    }
                    break;
                case eSliderMovingType.Vertical:
                    if (Input.GetMouseButtonDown(0) && _IndiCator.GetComponent<GUITexture>().HitTest(Input.mousePosition))
                    {
                        mFirstTimeHit = true;
                    }
                    if (mFirstTimeHit)
                    {
                        Vector3 viewportPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
                        if (viewportPos.y >= mMinBoundry && viewportPos.y <= mMaxBoundry)
                        {
                            _IndiCator.localPosition = new Vector3(_IndiCator.localPosition.x, viewportPos.y, _IndiCator.localPosition.z);
                            _CurrentValue = (_MaxValue - _MinValue) / (mMaxBoundry - mMinBoundry) * (_IndiCator.localPosition.y - mMinBoundry) + _MinValue;
                        }
                    }
                    break;
            }
        }
    }

    void StoreValue()
    {

        // GetInt returns 0 for a missing key, so on first run the indicator's position in the
        // scene becomes the stored default.
        if (PlayerPrefs.GetInt(_StoreFirstTime) == 0)
        {
            if (_CurrentSliderDir == eSliderMovingType.Horizontal)
            {
                PlayerPrefs.SetFloat(_StoreDataValue, _IndiCator.localPosition.x);
            }
            else
            {
                PlayerPrefs.SetFloat(_StoreDataValue, _IndiCator.localPosition.y);
            }

            PlayerPrefs.SetInt(_StoreFirstTime, 1);
        }

        // From here on the saved position, whether just written or from an earlier session,
        // decides where the indicator starts.
        _PreviousStoreValue = PlayerPrefs.GetFloat(_StoreDataValue);

        switch (_CurrentSliderDir)
        {
            case eSliderMovingType.Horizontal:
                // The background's scale is treated as its length, centred on its position. A
                // position of 0.5 with a scale of 0.4 gives boundaries of 0.3 and 0.7.
                mMinBoundry = _BackGround.localPosition.x - _BackGround.localScale.x / 2.0f;
                mMaxBoundry = _BackGround.localPosition.x + _BackGround.localScale.x / 2.0f;
                _IndiCator.localPosition = new Vector3(_PreviousStoreValue, _IndiCator.localPosition.y, _IndiCator.localPosition.z);
                _CurrentValue = (_MaxValue - _MinValue) / (mMaxBoundry - mMinBoundry) * (_IndiCator.localPosition.x - mMinBoundry) + _MinValue;
                break;
            case eSliderMovingType.Vertical:
                mMinBoundry = _BackGround.localPosition.y - _BackGround.localScale.y / 2.0f;
                mMaxBoundry = _BackGround.localPosition.y + _BackGround.localScale.y / 2.0f;
                _IndiCator.localPosition = new Vector3(_IndiCator.localPosition.x, _PreviousStoreValue, _IndiCator.localPosition.z);
                _CurrentValue = (_MaxValue - _MinValue) / (mMaxBoundry - mMinBoundry) * (_IndiCator.localPosition.y - mMinBoundry) + _MinValue;
                break;
        }

        // Enabling control last keeps Update from using zero boundaries before they are known.
        mControlStart = true;
    }
}
