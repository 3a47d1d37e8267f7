/*
 * Draws a score-submit button just right of the centre line that mirrors the leaderboard button's
 * position. A press posts the stored score through the id_plugin object, or logs in first when not
 * logged in. login is set through was_login and submitted through was_submit. FixedUpdate finishes
 * the flow: it posts the score once login arrives, and it opens the leaderboard a fixed number of
 * fixed steps after was_submit is called.
 */
using UnityEngine;

[System.Serializable]
public class button_submit_s : MonoBehaviour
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
    /// Update call counter. The first four calls ignore input.
    /// </summary>
    private int time = 0;
    private int i = 0;
    private float mouse_x = 0;
    private float mouse_y = 0;
    /// <summary>
    /// Becomes 1 when touch 0 first begins. Touches are hit-tested only from then on.
    /// </summary>
    private int activate = 0;
    
    /// <summary>
    /// Set to 1 by was_submit. While it is 1, FixedUpdate counts toward opening the leaderboard.
    /// </summary>
    private int submitted = 0;
    /// <summary>
    /// Login state written by was_login. Only the value 1 is treated as logged in.
    /// </summary>
    private int login = 0;
    
    /// <summary>
    /// 1 while a press is waiting for login before the score can be posted.
    /// </summary>
    private int wait_login = 0;
    
    /// <summary>
    /// Fixed steps counted since was_submit. Reset to 0 on each press.
    /// </summary>
    private int wait_board = 0;
    /// <summary>
    /// Delay in fixed steps before the leaderboard opens: 20 when already logged in, 80 when a
    /// login was needed. At Unity's default 0.02 s step, that is 0.4 s or 1.6 s.
    /// </summary>
    private int wait_time = 0;
    
    // Use this for initialization
    public virtual void Start () {
        
        y = Screen.height*0.8079967f;
        width = Screen.width*0.1079999f;
        height = Screen.height*0.188f;
        
        x = (Screen.width/2 -width/2);
        x += width/2;
        // Puts the left edge 2.5% of the width right of centre. On a 1000-wide screen, x = 500 -
        // 54 + 54 + 2.7 = 502.7, which leaves a 5.4-pixel gap to the leaderboard button.
        x += width*0.05f/2;
        
        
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
        
        y = Screen.height*0.8079967f;
        width = Screen.width*0.1079999f;
        height = Screen.height*0.188f;
        
         x = (Screen.width/2 -width/2);
        x += width/2;
        x += width*0.05f/2;
        // Here the mask is reset to the drawn rectangle every step, so the touch area follows
        // screen resizes.
        mask_x = x;
        mask_y = y;
        mask_width = width;
        mask_height = height;
        
        if (submitted == 1){
            
            wait_board +=1;
            
            // The leaderboard opens on the step where the count reaches wait_time, and submitted
            // is cleared so this happens once per submit.
            if (wait_board == wait_time){
                
                
            submitted = 0;
            GameObject.Find ("id_plugin").SendMessage("LeaderboardExampleCode");
            print ("open_leaderboard");
            }
        }
        
        
        // When a login was requested and was_login has since reported 1, the score is posted once
        // and the wait is cleared.
        if (wait_login == 1 && login == 1){
            
            wait_login = 0;
            
            // PlayerPrefs.GetInt returns 0 when no "score" key is stored.
            GameObject.Find("id_plugin").SendMessage ("PostScoreExampleCode", PlayerPrefs.GetInt ("score"));
            print ("posted");
        }
        
   }
    
    public virtual void Update () {
        if (time < 5)
        {
            time = time + 1;
        }
        
        if (time == 5){
            
            mouse_x = Input.mousePosition.x;
            // Flips Input's bottom-up y into GUI's top-down y.
            mouse_y = Screen.height- Input.mousePosition.y;
            
            if (Input.touchCount > 0){
                if (Input.GetTouch(0).phase == TouchPhase.Began){activate = 1;}
            }
            else{scale = 1.0f;}
            
            if (activate==1){
                // Any touch in the mask enlarges the button. Only a touch that has just begun
                // calls press, so one tap posts once.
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
            
            // The web-player mouse test uses the drawn rectangle. Hover gives 1.05, holding gives
            // 1.1, and a new click presses.
            if (Screen.height- Input.mousePosition.y > y && Screen.height- Input.mousePosition.y < (y + height) && Input.mousePosition.x > x && Input.mousePosition.x < (x + width)){
                
                scale = 1.05f;
                
                if (Input.GetMouseButton(0)){scale = 1.1f;}
                
                if (Input.GetMouseButtonDown(0)){press();}
                
                return;
            }
            // Pointer outside, so the scale returns to 1, including any touch enlargement from
            // this frame.
            scale = 1.0f;
                
            
        }
      }  
        
    }
    
    
    public virtual void OnGUI () {
        
        GUIUtility.ScaleAroundPivot(new Vector2 (scale, scale), new Vector2 ((x + width/2), (y + height/2)));
        
        GUI.DrawTexture (new Rect(x, y, width, height), button_image);
    }

    public virtual void press () {
        
        // Restarts the leaderboard delay count for this submission.
        wait_board = 0;
        
        // When logged in, the score is posted now with a short delay. Otherwise a login is
        // requested, wait_login makes FixedUpdate post after login succeeds, and the longer delay
        // applies.
        if (login == 1 ){
            wait_time= 20;
        GameObject.Find("id_plugin").SendMessage("PostScoreExampleCode", PlayerPrefs.GetInt ("score"));
        }
        else{wait_time = 80;wait_login = 1; GameObject.Find("id_plugin").SendMessage("LoginRegisterExampleCode");}
        
    }
    
    
    
    public virtual void was_submit(){
        
        submitted = 1;
        
    }
    
    public virtual void was_login(int value){
        
        login = value;
        
    }
}
