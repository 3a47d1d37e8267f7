/*
 * Plays a timed pop-in and fade-out of a texture in the middle of the screen, driven by counters
 * advanced every fixed step. After 80 steps it grows and fades in for 19 steps, holds, and then
 * shrinks and fades out from step 41 on. OnGUI draws it with that opacity and scale.
 */
using UnityEngine;

[System.Serializable]
public class go_text_s : MonoBehaviour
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
    /// Opacity starts at the float default of 0, so the texture begins invisible.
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
        
        
        // rel delays the animation by 80 fixed steps, and step then counts the animation's own
        // progress.
        if (rel > 80){
        
        
            step += 1;
            
            // Steps 1 to 19 raise alpha by 0.1 toward 1 and scale by 0.05 from 0.7 toward 1.3.
            // Steps 20 to 40 change nothing.
            if (step < 20){
                    if (alpha< 1.0f) {alpha += 0.1f;}
                    if (scale < 1.3f) {scale += 0.05f;}
            }
            
            if (step > 40){
                    if (scale > 0.2f) {scale -= 0.007f;}
                    // Alpha keeps dropping with no lower bound, while scale stops once it is no
                    // longer above 0.2.
                    alpha -= 0.03f;
            }
    
      }  
        
        
    }
    
    
    
    public virtual void OnGUI () {
        
        // A higher GUI.depth draws behind GUI scripts with lower depth values.
        GUI.depth = 100;
        
        GUI.color = new Color (1.0f, 1.0f, 1.0f, alpha);
        GUIUtility.ScaleAroundPivot(new Vector2 (scale, scale), new Vector2 ((x + width/2), (y + height/2)));
        
        GUI.DrawTexture (new Rect(x, y, width, height), button_image);
    }

    public virtual void press () {

         print ("!!!!!!!!!!!!!!!!!!");
    
    }
}
