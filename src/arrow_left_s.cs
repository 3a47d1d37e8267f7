/*
 * Draws an arrow texture as a GUI button at the left edge of the screen and, when it is touched
 * (or clicked in the web players), tells the level_selecter object to move_left. Start and
 * FixedUpdate size the button from the screen, Update turns input into a press and a scale, and
 * OnGUI draws the texture at that scale. allow and not_allow switch input and drawing on and off
 * together.
 */
using UnityEngine;

[System.Serializable]
public class arrow_left_s : MonoBehaviour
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
    /// Counts Update calls while the button is enabled. Input is handled from the fifth call on,
    /// and the counter then stays at 5.
    /// </summary>
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    /// <summary>
    /// Set to 1 on the first frame in which touch 0 begins and never cleared. Touches are
    /// hit-tested only after that.
    /// </summary>
    private int activate = 0;
   
    private int allow_me = 1;
    // Use this for initialization
    public virtual void Start () {
        
        // Sizes are fractions of the screen. On a 1000 by 500 screen this gives about x 4, y 207,
        // width 160 and height 92.
        x = Screen.width*0.003999997f;
        y = Screen.height*0.4140005f;
        width = Screen.width*0.16f;
        height = Screen.height*0.184f;
        
        
        mask_width = width;
        mask_height = height;
        
        mask_x = x;
        mask_y = y;
        
        // A mask of a different size is shifted by half the difference so it stays centred. For
        // example, a 120-wide mask on a 100-wide button moves 10 to the left.
        if (mask_width != width){
            mask_x = mask_x - (mask_width - width)/2;
        }
        
        if (mask_height!= height){
            mask_y = mask_y - (mask_height - height)/2;
        }
        
    }
    
    public virtual void FixedUpdate () {
        
        // Recomputed every fixed step so the drawn button follows screen resizes. The mask keeps
        // its Start values.
        x = Screen.width*0.003999997f;
        y = Screen.height*0.4140005f;
        width = Screen.width*0.16f;
        height = Screen.height*0.184f;
        
        
        
    }
    
    
    public virtual void Update () {
        
        if (allow_me == 1){
        if (time < 5)
        {
            time = time + 1;
        }
        
        if (time == 5){
            
            mouse_x = Input.mousePosition.x;
            // Input measures y from the bottom of the screen and GUI from the top, so y is flipped
            // against Screen.height.
            mouse_y = Screen.height- Input.mousePosition.y;
            
            if (Input.touchCount > 0){
                if (Input.GetTouch(0).phase == TouchPhase.Began){activate = 1;}
            }
            else{scale = 1.0f;}
            
            if (activate==1){
                // Any touch inside the mask enlarges the button. press fires only for a touch in
                // its Began phase, so a held finger does not repeat the action.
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
            
            // The mouse test uses the drawn rectangle, not the mask. Hovering gives scale 1.05,
            // holding the button gives 1.1, and press fires on the frame the button goes down.
            if (Screen.height- Input.mousePosition.y > y && Screen.height- Input.mousePosition.y < (y + height) && Input.mousePosition.x > x && Input.mousePosition.x < (x + width)){
                
                scale = 1.05f;
                
                if (Input.GetMouseButton(0)){scale = 1.1f;}
                
                if (Input.GetMouseButtonDown(0)){press();}
                
                return;
            }
            // Reached when the pointer is outside the button. This also cancels any touch
            // enlargement set earlier in the same frame.
            scale = 1.0f;
                
          }  
        }
      }  
        
    }
    
    
    
    public virtual void OnGUI () {
        
        if (allow_me == 1){
           // Scaling around the rectangle's centre makes the button grow in place instead of from
           // its top-left corner.
           GUIUtility.ScaleAroundPivot(new Vector2 (scale, scale), new Vector2 ((x + width/2), (y + height/2)));
        
        GUI.DrawTexture (new Rect(x, y, width, height), button_image);
        }
    }

    public virtual void press () {

        // GameObject.Find returns null when no active object has this name, and the SendMessage
        // call then throws.
        GameObject.Find("level_selecter").SendMessage("move_left");
    
    }
    
    
    public virtual void allow () {

        allow_me = 1;
    
    }
    
    public virtual void not_allow () {

        allow_me = 0;
    
    }
}
