/*
 * Shows a large rating button that, when it is touched (or clicked in the Windows player and
 * editor), opens an external store page through Application.OpenURL. Start fixes the layout from
 * the screen size, Update hit-tests input and sets a press scale, and OnGUI draws the texture
 * scaled around its centre. No FixedUpdate refreshes the layout, so it keeps its Start size.
 */
using UnityEngine;

[System.Serializable]
public class rateme_s : MonoBehaviour
{
    private float scale = 1.0f;
    public Texture2D button_image;
    
    
    
    [HideInInspector]
    public float touch_x;
    [HideInInspector]
    public float touch_y;
    
    [HideInInspector]
    public float width;
    [HideInInspector]
    public float height;
    
    
    [HideInInspector]
    public float mask_width;
    [HideInInspector]
    public float mask_height;
    
    [HideInInspector]
    public float x;
    [HideInInspector]
    public float y;
    [HideInInspector]
    public float mask_x;
    [HideInInspector]
    public float mask_y;
    
    private float test_x;
    private float test_y;
    
    private float test_width;
    private float test_height;
    
    /// <summary>
    /// Update call counter. Input handling starts on the fifth call.
    /// </summary>
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    /// <summary>
    /// Latches to 1 when touch 0 first begins, after which every touch is tested against the mask.
    /// </summary>
    private int activate = 0;
    
    // Use this for initialization
    public virtual void Start () {
        
        // Fractions of the screen taken once. On a 1000 by 500 screen this gives about x 344, y
        // 296, width 302 and height 187.
        x = Screen.width*0.3440003f;
        y = Screen.height*0.5919995f;
        width = Screen.width*0.3020003f;
        height = Screen.height*0.3740004f;
        
        
        
        
        mask_width = width;
        mask_height = height;
        
        mask_x = x;
        mask_y = y;
        
        // A differently sized mask would be shifted by half the difference to stay centred. For
        // example, a mask 40 wider moves 20 to the left.
        if (mask_width != width){
            mask_x = mask_x - (mask_width - width)/2;
        }
        
        if (mask_height!= height){
            mask_y = mask_y - (mask_height - height)/2;
        }
        
    }
    public virtual void Update () {
        if (time < 5)
        {
            time = time + 1;
        }
        
        if (time == 5){
            
            mouse_x = Input.mousePosition.x;
            // Input gives y from the bottom, and GUI rectangles need y from the top.
            mouse_y = Screen.height- Input.mousePosition.y;
            
            // With no touch on screen the button returns to normal size.
            if (Input.touchCount > 0){
                if (Input.GetTouch(0).phase == TouchPhase.Began){activate = 1;}
            }
            else{scale = 1.0f;}
            
            if (activate==1){
                // Every touch is checked. A touch inside the mask enlarges the button, but only
                // one in its Began phase opens the page, so a held finger opens it once.
                for (i=0;i <Input.touchCount;i++){
                    
                    touch_x = Input.GetTouch(i).position.x;
                    touch_y = Screen.height - Input.GetTouch(i).position.y;
                    
                    if (touch_x > mask_x && touch_x < (mask_x + mask_width) && touch_y > mask_y && touch_y < (mask_y + mask_height)){
                        
                        scale = 1.1f;
                        print("pressed");
                        if (Input.GetTouch(i).phase == TouchPhase.Began){press();}
                        
                    }
                    
                }

            }
            
            
            
            
            // This button takes mouse input in the Windows player and editor instead of the web
            // players, testing the drawn rectangle.
            if(Application.platform == RuntimePlatform.WindowsPlayer ||
                        Application.platform == RuntimePlatform.WindowsEditor)
        {
        
            if (Screen.height- Input.mousePosition.y > y && Screen.height- Input.mousePosition.y < (y + height) && Input.mousePosition.x > x && Input.mousePosition.x < (x + width)){
                
                // Hovering gives 1.05, holding the left button gives 1.1, and the frame it goes
                // down calls press. The return then skips the reset below.
                scale = 1.05f;
                
                if (Input.GetMouseButton(0)){scale = 1.1f;}
                
                if (Input.GetMouseButtonDown(0)){press();}
                
                return;
            }
            // The pointer is outside the button, so the scale resets, also cancelling touch
            // enlargement from this frame.
            scale = 1.0f;
            }
                
            
        }

    }
    
    public virtual void OnGUI () {
        
        // Scaling around the centre keeps the enlarged button in place.
        GUIUtility.ScaleAroundPivot(new Vector2 (scale, scale), new Vector2 ((x + width/2), (y + height/2)));
        
        GUI.DrawTexture (new Rect(x, y, width, height), button_image);
    }

    public virtual void press () {

         // Application.OpenURL hands the address to the platform, which opens it outside the game.
         Application.OpenURL("market://details?id=APP_ID_PLACEHOLDER");
    
    }
}
