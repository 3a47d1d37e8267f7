/*
 * Draws a leaderboard button just left of the screen's centre line near the bottom. When it is
 * pressed by touch (or by mouse in the web players), it asks the id_plugin object to run
 * LeaderboardExampleCode. Start and FixedUpdate both compute the same layout, Update turns touches
 * and clicks into a press and a scale, and OnGUI draws the texture scaled around its centre.
 */
using UnityEngine;

[System.Serializable]
public class button_leaderboard_s : MonoBehaviour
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
    /// Frames counted before input is accepted. Handling begins on the fifth Update call and the
    /// value then stays at 5.
    /// </summary>
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    /// <summary>
    /// Latches to 1 when touch 0 first begins, after which every touch is hit-tested.
    /// </summary>
    private int activate = 0;
    
    // Use this for initialization
    public virtual void Start () {
        
        y = Screen.height*0.8079967f;
        width = Screen.width*0.1079999f;
        height = Screen.height*0.188f;
        // Screen.width is an int, so Screen.width/2 truncates; a 1001-wide screen gives 500.
        x = (Screen.width/2 -width/2);
        
        // These shifts place the button's right edge 2.5% of its width left of centre. On a
        // 1000-wide screen the width is about 108 and x = 500 - 54 - 54 - 2.7 = 389.3, so the
        // right edge falls at 497.3.
        x -= width/2;
        x -= width*0.05f/2;
        
        
        mask_width = width;
        mask_height = height;
        
        mask_x = x;
        mask_y = y;
        
        // A mask of a different size would be moved by half the difference to stay centred on the
        // button.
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
            // GUI rectangles measure y from the top, while Input measures from the bottom.
            mouse_y = Screen.height- Input.mousePosition.y;
            
            if (Input.touchCount > 0){
                if (Input.GetTouch(0).phase == TouchPhase.Began){activate = 1;}
            }
            else{scale = 1.0f;}
            
            if (activate==1){
                // Any touch inside the mask enlarges the button. press runs only for a touch in
                // its Began phase, so holding does not reopen the leaderboard each frame.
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
            
            // Mouse handling in the web players tests the drawn rectangle. Hover gives 1.05, a
            // held button gives 1.1, and a fresh click presses.
            if (Screen.height- Input.mousePosition.y > y && Screen.height- Input.mousePosition.y < (y + height) && Input.mousePosition.x > x && Input.mousePosition.x < (x + width)){
                
                scale = 1.05f;
                
                if (Input.GetMouseButton(0)){scale = 1.1f;}
                
                if (Input.GetMouseButtonDown(0)){press();}
                
                return;
            }
            // The pointer is outside, so the scale is reset, which also undoes any touch
            // enlargement from this frame.
            scale = 1.0f;
                
            
        }
      }  
        
    }
    
    public virtual void FixedUpdate () {
        
        // Repeats the Start layout every fixed step so the drawn button follows resizes. The mask
        // stays as set in Start.
        y = Screen.height*0.8079967f;
        width = Screen.width*0.1079999f;
        height = Screen.height*0.188f;
        
         x = (Screen.width/2 -width/2);
        x -= width/2;
        x -= width*0.05f/2;
        
    }
    
    
    
    public virtual void OnGUI () {
        
        GUIUtility.ScaleAroundPivot(new Vector2 (scale, scale), new Vector2 ((x + width/2), (y + height/2)));
        
        GUI.DrawTexture (new Rect(x, y, width, height), button_image);
    }

    public virtual void press () {

        // GameObject.Find returns null if no active object has this name, and the SendMessage call
        // would then throw.
        GameObject.Find ("id_plugin").SendMessage("LeaderboardExampleCode");
    }
}
