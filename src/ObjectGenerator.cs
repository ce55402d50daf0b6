/*
 * Builds a horizontal row of textured quads, one per entry in _Name, and lets the user drag a
 * camera sideways across them with the left mouse button. Start sets the camera viewport, derives
 * scale factors from a 1024x768 reference and the aspect ratio, then calls LoadObject. On press,
 * Update records the mouse world point and camera x as a baseline, and while the button is held
 * CameraMovement places the camera relative to that baseline. On release near either limit, a
 * settle target two scaled units back inside is chosen and eased toward every frame until the next
 * press.
 */
using UnityEngine;

public class ObjectGenerator : MonoBehaviour {

    public enum Alignment
    {
        RIGHT,
        CENTER,
        LEFT

    }
    public Alignment _eAlignMent;
    public Texture[] _objTexNormal;
    public Texture[] _objTexPressed;
    public string[] _Name;
    public GameObject[]  _object;
    private int _inoOfObjTobeDisplayed = 6;
    public Camera _cam;    
    private Ray mRay;
    private RaycastHit mhit;
    public float _fstartOffset= 1.0f;
    public float _fIntervalOffset;
    public float _fscaleFactor;
    private Vector3 _scale = new Vector3(1.0f,1.0f,0.0f);

    public Rect _camRect = new Rect(0,0,0.5f,1);
   
    private Vector3 mMouseInitialPos;
    private Vector3 mMouseCurrentPos;

    private bool mbrun;
    public float _sensitivity = 0.5f;
    // variable for camera animation
    private bool mbMoveRight;
    private bool mbMoveLeft;
    public float _xmaxLim;
    public float _xminLim;

    private float mfScreenWidth;
    private float mfScreenHeight;
    

    private float _xcurrPos;
    private float fCamXPos;
    private float mfCamSettlePos;

    private float width;
    private float height ;    
    private float ratio;
    private float axis;
    private GameObject[] _container;
    private GameObject ItemNormal;
    private GameObject ItemPressed;
	void Start () {
        // Scale relative to 1024x768, e.g. a 1080-pixel-high screen gives mfScreenHeight 1.406;
        // mfScreenHeight scales every quad size, offset and camera limit below.
        mfScreenWidth = Screen.width /1024.0f ;
        mfScreenHeight = Screen.height / 768.0f ;
        _cam.rect = _camRect;
       
        width = Screen.width;
        height = Screen.height;
        
        Debug.Log("width " + Screen.width + " Height " + Screen.height);
        // Aspect relative to 4:3, e.g. 1024x768 gives 1.0 and 1280x720 gives 1.333. The objects
        // are laid out with it.
        ratio = width / height * .75f;
        Debug.Log("ratio " + ratio );
        LoadObject();
	}
	
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            // Dragging only runs once a press has stored the start positions that CameraMovement
            // measures from.
            mbrun = true;
            mbMoveLeft = mbMoveRight = false;
            mMouseInitialPos = _cam.ScreenToWorldPoint(Input.mousePosition);

            fCamXPos = _cam.transform.position.x;
            mRay = _cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(mRay, out mhit, Mathf.Infinity))
            {
                ItemNormal = mhit.transform.gameObject;
               
            }
           
        }
        if (Input .GetMouseButton(0) && mbrun )
       {
           
            mMouseCurrentPos = _cam.ScreenToWorldPoint(Input.mousePosition);

            CameraMovement( );
           
       }
        if (Input.GetMouseButtonUp(0))
        {
            // Within 1% of the max limit, settle two scaled units back, e.g. _xmaxLim 10 and
            // mfScreenHeight 1 give threshold 9.9, and a camera at 10 eases to 8.
            if (_cam.transform.position.x >= _xmaxLim * mfScreenHeight * 0.99f)
            {
                mfCamSettlePos = _cam.transform.position.x - 2.0f * mfScreenHeight;

                mbMoveRight = true;

            }
            else
            {
                mbMoveRight = false;
            }
            // If both limit tests pass, the later target is kept and the left branch below wins.
            if (_cam.transform.position.x <= _xminLim * mfScreenHeight * 0.99f )
            {
                mfCamSettlePos = _cam.transform.position.x + 2.0f * mfScreenHeight;

                mbMoveLeft = true;

            }
            else
            {
                mbMoveLeft = false;
            }
            mRay = _cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(mRay, out mhit, Mathf.Infinity))
            {
                ItemPressed = mhit.transform.gameObject;
                
            }

        }

        if (mbMoveLeft)
        {
            // Lerping by deltaTime*10 covers a fraction of the remaining distance each frame
            // (about a sixth at 60 fps), so the motion eases out and stays active until the next
            // press clears the flags.
            _cam.transform.position = Vector3.Lerp(_cam.transform.position, new Vector3(mfCamSettlePos,
                                _cam.transform.position.y, _cam.transform.position.z), Time.deltaTime * 10);
        }
        else if (mbMoveRight)
        {
           
            _cam.transform.position = Vector3.Lerp(_cam.transform.position, new Vector3(mfCamSettlePos,
                                _cam.transform.position.y, _cam.transform.position.z), Time.deltaTime * 10);
        }


	}

    void LoadObject()
    {
        // Every index of _Name needs a matching entry in _objTexNormal.
        for (int i = 0; i < _Name.Length; i++)
        {
           

            GameObject obj = GameObject.CreatePrimitive(PrimitiveType.Quad);

            obj.renderer.material = new Material(Shader.Find("Unlit/Transparent"));
            obj.renderer.material.mainTexture = _objTexNormal[i];
 
            // Size shrinks with viewport height, e.g. height 1 halves _fscaleFactor, so a factor
            // of 2 on a 768-high screen gives a 1x1 quad.
            obj.transform.localScale = new Vector3(_fscaleFactor * (1.0f - _camRect.height / 2.0f) * mfScreenHeight,
                                    _fscaleFactor * (1.0f - _camRect.height / 2.0f)* mfScreenHeight, _scale.z);
            // Turns the quad 180 degrees about Y so its front faces the opposite z direction from
            // its default.
            obj.transform.eulerAngles = new Vector3(0,180,0);
            // Left edge from screen width, shifted by viewport x, half a quad width, the start
            // offset and an aspect correction, then stepped per index; e.g. 1024x768, rect
            // (0,0,0.5,1), quad width 1, start offset 1, interval 0 puts index 0 at -3.62 and
            // index 1 at -2.62.
            obj.transform.position = new Vector3( (- Screen.width /200.0f / _camRect.height ) + (_camRect.x/ _camRect.height )* mfScreenHeight 
                + obj.transform.localScale.x /2.0f + _fstartOffset * mfScreenHeight + ((ratio - 1) * mfScreenHeight*_fstartOffset /100) + 
                i* (obj.transform.localScale.x + _fIntervalOffset * mfScreenHeight), 0, 0);

            obj.name = _Name[i];
            obj.layer = 8;
        }

    }

    void CameraMovement()
    {
        // Camera moves by the mouse's world delta scaled by mfScreenHeight and _sensitivity, e.g.
        // delta 2 at 1.0 and 0.5 moves 1 unit from the press position, then is clamped to the
        // limits.
        _xcurrPos = (mMouseCurrentPos.x * mfScreenHeight - mMouseInitialPos.x * mfScreenHeight) * _sensitivity ;
        _xcurrPos = Mathf.Clamp(_xcurrPos + fCamXPos, _xminLim * mfScreenHeight, _xmaxLim * mfScreenHeight);

        _cam.transform.position = new Vector3(_xcurrPos, _cam.transform.position.y, _cam.transform.position.z);
    }

    void ClearAll()
    { 

       
    }
}
