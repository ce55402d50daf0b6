/*
 * Turns a sprite with a 2D collider into a button that polls the left mouse button each frame and
 * swaps among normal, selected, hover and disabled sprites. Awake caches the SpriteRenderer and
 * takes its camera from GuiHandler.instance, so that instance must already exist. Press and
 * release are hit-tested by projecting the mouse through that camera and comparing the collider
 * found there with this object's own. A release over the button after a press on it notifies
 * _guiItemsManager and then _CallBack.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D) )]
public class SpriteItemButton : GUIItem {	
  public delegate void clickCallBack(GameObject pObj);
  public clickCallBack _CallBack;
  public Sprite _texNormalState;
  public Sprite _texSelectedState;
  public Sprite _texHoverState;
  public Sprite _texDisabledState;

  public bool _HighLightOnHover = true;
  public Color _HighLiteColor = new Color(0.5f,0.5f,0.5f,1.0f);
  public bool _HighLightColor;
  [HideInInspector]public bool	_RespondsToInput = true;

  /// <summary>
  /// Holds the tint from before a press so release or leaving the button can restore it.
  /// </summary>
  private Color _PreviousColor = new Color(0.5f,0.5f,0.5f,1.0f);
  private Vector3 tWorldPoint = new Vector3(0.0f,0.0f,0.0f);
  private Vector2 touchPos = new Vector2(0.0f,0.0f);
  private bool mbButtonHover;
  private bool mbMouseClicked;
  private bool mbDisabled;
  private SpriteRenderer mNormalButtonSprite;
  void Awake () {
    mNormalButtonSprite = GetComponent<SpriteRenderer>();
    mbButtonHover = false;
    mbMouseClicked = false;
    mbDisabled = false;
    _RespondsToInput = true;
    meGUIItemType = eGUI_ITEM_TYPE.Button;
    mCamera = GuiHandler.instance._UiCamera;
    setCamera (mCamera);
  }
	
	// Update is called once per frame
    void Update () {
         checkUserButtonInput();
    }
    public void checkUserButtonInput()
    {
        // Input is ignored while the base class reports exiting or while disabled or hidden.
        if (!_RespondsToInput || mbExiting || mbDisabled)
        {
            return;
        }
        if ((Input.GetMouseButtonDown(0)))
        {
            CheckButtonDown(Input.mousePosition);
        }
        else if ((Input.GetMouseButtonUp(0)))
        {
            CheckButtonUp(Input.mousePosition);
        }

        OnHover(Input.mousePosition);
    }

    public void CheckButtonDown(Vector2 pos)
    {
        // The clicked flag makes a second press before release do nothing.
        if ((mbMouseClicked == false) && (CheckSelected(pos)))
        {
            mbMouseClicked = true;
            mNormalButtonSprite.sprite = _texSelectedState;
            _PreviousColor = mNormalButtonSprite.color;
            if (_HighLightColor)
            {
                mNormalButtonSprite.color = _HighLiteColor;
            }
        }
    }

    public void CheckButtonUp(Vector2 pos)
    {
        // A click needs both the press and the release on this button; releasing elsewhere only
        // resets the sprite and color.
        if (mbMouseClicked == true)
        {
            mbMouseClicked = false;
            mNormalButtonSprite.sprite = _texNormalState;

            if (_HighLightColor)
            {
                mNormalButtonSprite.color = _PreviousColor;
            }
            if (CheckSelected(pos))
            {
                if (_guiItemsManager != null)
                    _guiItemsManager.OnSelectedEvent(this);
                if (_CallBack != null)
                    _CallBack(gameObject);
            }
        }
    }

    public void OnHover(Vector2 pos)
    {
        // Sprites change only on entering or leaving, not on every frame spent over the button.
        if (mbButtonHover == false)
        {
            if (CheckSelected(pos))
            {
                mbButtonHover = true;
            }
            if (mbButtonHover)
            {
                if (mbMouseClicked)
                {
                    mNormalButtonSprite.sprite = _texSelectedState;
                }
                else if (_HighLightOnHover)
                {
                    mNormalButtonSprite.sprite = _texHoverState;
                }
            }
        }
        else if ((mbButtonHover == true) && (CheckSelected(pos) == false))
        {
            mNormalButtonSprite.sprite = _texNormalState;
            if (_HighLightColor)
            {
                mNormalButtonSprite.color = _PreviousColor;
            }
            mbButtonHover = false;
        }
    }

    private bool CheckSelected(Vector2 pPos)
    {
        tWorldPoint = mCamera.ScreenToWorldPoint(pPos);
        touchPos = new Vector2(tWorldPoint.x, tWorldPoint.y);
        // When several colliders cover the point, this matches only if OverlapPoint returns this
        // one.
        return (gameObject.collider2D == Physics2D.OverlapPoint(touchPos));
    }

    public void setDisabled(bool pState)
    {
        mbDisabled = pState;
        if (mbDisabled)
        {
            mNormalButtonSprite.sprite = _texDisabledState;
        }
        else
        {
            mNormalButtonSprite.sprite = _texNormalState;
        }
    }
    public void setVisiblity(bool pState)
    {
        // Hiding shares the disabled flag, so a hidden button also ignores input and showing it
        // re-enables input.
        mbDisabled = pState;
        if (mbDisabled)
        {
            mNormalButtonSprite.sprite = null;
        }
        else
        {
            mNormalButtonSprite.sprite = _texNormalState;
        }
    }
}
