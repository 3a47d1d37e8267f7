/*
 * Animates a texture in the screen centre through a grow-and-fade-in, a hold, and a
 * shrink-and-fade-out, timed in fixed steps. The sequence matches the second animated text's, but
 * it starts after 30 steps and fades out faster. FixedUpdate advances the counters and values, and
 * OnGUI draws the texture with them.
 */
using UnityEngine;

[System.Serializable]
public class ready_text_s : MonoBehaviour
{
    private float scale = 0.7f;
    public Texture2D button_image;
    
    
    
    
    
    [HideInInspector]
    public float width;
    [HideInInspector]
    public float height;
    
    [HideInInspector]
    public float x;
    [HideInInspector]
    public float y;
    
    
    /// <summary>
    /// Float default 0, so the texture is invisible until the animation begins.
    /// </summary>
    private float alpha;
    
    private int step = 0;
    private int rel = 0;
    
    // Use this for initialization
    public virtual void Start () {
        
        x = Screen.width*0.2140001f;
        y = Screen.height*0.3620004f;
        width = Screen.width*0.5959994f;
        height = Screen.height*0.19f;
        
    }
    
    
    public virtual void FixedUpdate () {
        
        rel += 1;
        
        
        // After 30 fixed steps, step counts animation progress. At Unity's default 0.02 s step,
        // that delay is 0.6 s.
        if (rel > 30){
        
        
            step += 1;
            
            // Steps 1 to 19 raise alpha by 0.1 and scale by 0.05 from 0.7 until they reach 1 and
            // 1.3. Steps 20 to 40 hold.
            if (step < 20){
                    if (alpha< 1.0f) {alpha += 0.1f;}
                    if (scale < 1.3f) {scale += 0.05f;}
            }
            
            if (step > 40){
                    // From step 41, scale shrinks by 0.05 while above 0.2. Alpha falls by 0.1 each
                    // step with no floor, so the texture is gone about ten steps after fully
                    // opaque.
                    if (scale > 0.2f) {scale -= 0.05f;}
                    alpha -= 0.1f;
            }
                
        
    
      }  
        
        
    }
    
    
    
    public virtual void OnGUI () {
        
        // A depth of 100 places this drawing behind GUI scripts with smaller depth values.
        GUI.depth = 100;
        
        GUI.color = new Color (1.0f, 1.0f, 1.0f, alpha);
        GUIUtility.ScaleAroundPivot(new Vector2 (scale, scale), new Vector2 ((x + width/2), (y + height/2)));
        
        GUI.DrawTexture (new Rect(x, y, width, height), button_image);
    }

    public virtual void press () {

         print ("!!!!!!!!!!!!!!!!!!");
    
    }
}
