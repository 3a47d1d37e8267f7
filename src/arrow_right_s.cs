/*
 * Draws a second arrow button at the right edge and sends move_right to the level_selecter object
 * when it is pressed. It shares the left arrow's layout fractions, input rules and allow gate. The
 * button's x is measured from the right edge, and OnGUI mirrors the texture horizontally. Layout
 * is set in Start and refreshed every FixedUpdate, Update decides presses and scale, and OnGUI
 * draws.
 */
using UnityEngine;

[System.Serializable]
public class arrow_right_s : MonoBehaviour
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
    /// Update call counter. The first four calls are skipped, and the counter stays at 5 after
    /// that.
    /// </summary>
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    /// <summary>
    /// Latches to 1 once touch 0 begins and is not cleared again.
    /// </summary>
    private int activate = 0;
    
    /// <summary>
    /// 1 enables input and drawing, 0 disables both. Set through allow and not_allow.
    /// </summary>
    private int allow_me = 1;
   
   
    // Use this for initialization
    public virtual void Start () {
        
        
        y = Screen.height*0.4140005f;
        width = Screen.width*0.16f;
        height = Screen.height*0.184f;
        // Right-aligns the button with the same margin as the left arrow. On a 1000-wide screen
        // the width is 160 and x = 1000 - (160 + 4) = 836, so the right edge sits at 996.
        x = Screen.width - (width + Screen.width*0.003999997f);
        
        mask_width = width;
        mask_height = height;
        
        mask_x = x;
        mask_y = y;
        
        // Keeps a differently sized mask centred on the button by shifting it half the size
        // difference.
        if (mask_width != width){
            mask_x = mask_x - (mask_width - width)/2;
        }
        
        if (mask_height!= height){
            mask_y = mask_y - (mask_height - height)/2;
        }
        
    }
    
    public virtual void FixedUpdate () {
        
        
        y = Screen.height*0.4140005f;
        width = Screen.width*0.16f;
        height = Screen.height*0.184f;
        // Refreshed each fixed step so the drawn rectangle tracks resizes. The mask rectangle is
        // only set in Start.
        x = Screen.width - (width + Screen.width*0.003999997f);
        
    }
    
    
    public virtual void Update () {
        if (allow_me == 1){
        if (time < 5)
        {
            time = time + 1;
        }
        
        if (time == 5){
            
            mouse_x = Input.mousePosition.x;
            // Flips y because Input counts from the bottom of the screen and GUI counts from the
            // top.
            mouse_y = Screen.height- Input.mousePosition.y;
            
            if (Input.touchCount > 0){
                if (Input.GetTouch(0).phase == TouchPhase.Began){activate = 1;}
            }
            else{scale = 1.0f;}
            
            if (activate==1){
                // Every touch is checked. Any touch inside the mask enlarges the button, but only
                // a touch in its Began phase triggers press, so one tap gives one move.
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
            
            
            
            if(Application.platform == RuntimePlatform.WindowsWebPlayer ||
                        Application.platform == RuntimePlatform.OSXWebPlayer)
        {
        
            
            // Web-player mouse handling tests the drawn rectangle: hovering gives 1.05, holding
            // gives 1.1, and a new click presses. The return skips the reset below.
            if (Screen.height- Input.mousePosition.y > y && Screen.height- Input.mousePosition.y < (y + height) && Input.mousePosition.x > x && Input.mousePosition.x < (x + width)){
                
                scale = 1.05f;
                
                if (Input.GetMouseButton(0)){scale = 1.1f;}
                
                if (Input.GetMouseButtonDown(0)){press();}
                
                return;
            }
            // Pointer outside the button, so the scale returns to normal and overrides any touch
            // enlargement from this frame.
            scale = 1.0f;
                
            
        }
      }  
        }
    }
    
public virtual void OnGUI () {
        
        if (allow_me == 1){
  // The negative x scale mirrors the texture left to right around the button's centre, while the y
  // scale stays positive.
  GUIUtility.ScaleAroundPivot(new Vector2 (-scale, scale), new Vector2 ((x + width/2), (y + height/2)));
        
        GUI.DrawTexture (new Rect(x, y, width, height), button_image);
        }
    }

    public virtual void press () {

        // Requires an active object with this exact name, otherwise Find returns null and the call
        // throws.
        GameObject.Find("level_selecter").SendMessage("move_right");
    
    }
    
    
       public virtual void allow () {

        allow_me = 1;
    
    }
    
    public virtual void not_allow () {

        allow_me = 0;
    
    }
}
