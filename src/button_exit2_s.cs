/*
 * Shows a button that fades in after the scene starts and, when it is touched (or clicked in the
 * web players), loads the level_select scene. Start fixes the layout once from the screen size,
 * FixedUpdate raises the opacity, Update hit-tests input and sets a press scale, and OnGUI draws
 * with both. Unlike the arrows, this button has no enable switch and its layout is not refreshed
 * after Start.
 */
using UnityEngine;

[System.Serializable]
public class button_exit2_s : MonoBehaviour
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
    /// Update call counter. Input is ignored for the first four calls.
    /// </summary>
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    /// <summary>
    /// Becomes 1 once touch 0 begins and stays 1, which enables hit-testing of all touches.
    /// </summary>
    private int activate = 0;
    
 
    /// <summary>
    /// Opacity used by OnGUI. It starts at 0 so the button begins invisible.
    /// </summary>
    private float alpha = 0;
    // Use this for initialization
    public virtual void Start () {
        
        // Position and size are fractions of the screen taken once here. On a 1000 by 500 screen
        // this gives about x 266, y 325, width 474 and height 148.
        x = Screen.width*0.2660002f;
        y = Screen.height*0.65f;
        width = Screen.width*0.4740006f;
        height = Screen.height*0.2960002f;
        
        
        mask_width = width;
        mask_height = height;
        
        mask_x = x;
        mask_y = y;
        
        // Centres a mask of another size on the button. For example, a 20-pixel-wider mask moves
        // 10 to the left.
        if (mask_width != width){
            mask_x = mask_x - (mask_width - width)/2;
        }
        
        if (mask_height!= height){
            mask_y = mask_y - (mask_height - height)/2;
        }
        
    }
    
    
    public virtual void FixedUpdate () {
        
        // Fades in by 0.03 per fixed step. It takes 34 steps to pass 1, at which point the value
        // is about 1.02 and the growth stops.
        if (alpha < 1){
            alpha += 0.03f;
        }
    
    }
    
    public virtual void Update () {
        if (time < 5)
        {
            time = time + 1;
        }
        
        if (time == 5){
            
            mouse_x = Input.mousePosition.x;
            // Converts to GUI coordinates, where y grows downward.
            mouse_y = Screen.height- Input.mousePosition.y;
            
            if (Input.touchCount > 0){
                if (Input.GetTouch(0).phase == TouchPhase.Began){activate = 1;}
            }
            else{scale = 1.0f;}
            
            if (activate==1){
                // A touch inside the mask enlarges the button, and a touch that has just begun
                // there loads the scene.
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
        
            // The mouse uses the drawn rectangle. Hovering gives 1.05, holding gives 1.1, and the
            // frame the button goes down presses. The return keeps that scale for the frame.
            if (Screen.height- Input.mousePosition.y > y && Screen.height- Input.mousePosition.y < (y + height) && Input.mousePosition.x > x && Input.mousePosition.x < (x + width)){
                
                scale = 1.05f;
                
                if (Input.GetMouseButton(0)){scale = 1.1f;}
                
                if (Input.GetMouseButtonDown(0)){press();}
                
                return;
            }
            scale = 1.0f;
           }     
            
        }

    }
    
    
    public virtual void OnGUI () {
        
        // GUI.color applies to the following draw calls, so the texture is tinted with the current
        // fade opacity.
        GUI.color = new Color (1,1,1, alpha);
        GUIUtility.ScaleAroundPivot(new Vector2 (scale, scale), new Vector2 ((x + width/2), (y + height/2)));
        
        GUI.DrawTexture (new Rect(x, y, width, height), button_image);
    }

    public virtual void press () {

        // Application.LoadLevel replaces the current scene, so this object ends with it unless it
        // is kept elsewhere.
        Application.LoadLevel ("level_select");
    
    }
}
