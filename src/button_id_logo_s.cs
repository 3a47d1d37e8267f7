/*
 * Draws a logo button near the bottom-right corner that fades in and opens a web page when tapped
 * or clicked. Update recomputes its rectangle from the screen size each frame and tests touches
 * and the mouse against it. The resulting scale is read by OnGUI to enlarge the texture around its
 * centre, while FixedUpdate raises alpha.
 */
using UnityEngine;

[System.Serializable]
public class button_id_logo_s : MonoBehaviour{
 
public Texture2D button_image;
[HideInInspector] public float touch_x;
[HideInInspector]  public float touch_y;
[HideInInspector] public float width;
[HideInInspector] public float height;
[HideInInspector] public float mask_width;
[HideInInspector] public float mask_height;
[HideInInspector] public float x;
[HideInInspector] public float y;
[HideInInspector]  public float mask_x;
[HideInInspector]  public float mask_y;
 
private float scale=1;
private float test_x;
private float test_y;
private float test_width;
private float test_height;
private int time;
private int i;
private float mouse_x;
private float mouse_y;
private int activate=0;
	private int step;
	private float alpha;
 
public void Start () {
	
// At 1000 by 600 pixels the button spans x 782 to 980 and y 495 to 586, just inside the
// bottom-right corner.
x = Screen.width*0.781997f;
y = Screen.height*0.825f;
width = Screen.width*0.198f;
height = Screen.height*0.152f;
 
  mask_width = width;
  mask_height = height;
  mask_x = x;
  mask_y = y;
 
  if (mask_width != width)
  {
   mask_x = mask_x - ((mask_width-width)/2);
  }
  if (mask_height != height)
  {
   mask_y = mask_y - ((mask_height-height)/2);
  }
	
}

public void FixedUpdate (){

// Alpha starts at 0; after 30 fixed steps it rises 0.02 per step and reaches 1 about 50 steps
// later.
step = step + 1;
if(step>30){if(alpha < 1)
{alpha = alpha + 0.02f;}}
}
 
public void Update () {
	
	// Position, size and touch mask are recomputed every frame so the button follows resolution
	// changes.
	x = Screen.width*0.781997f;
	y = Screen.height*0.825f;
	width = Screen.width*0.198f;
	height = Screen.height*0.152f;
	mask_x = x;
	mask_y = y;
	mask_width = width;
	mask_height = height;
	 
	  // Input is ignored for the first five frames; time then stays at 5, and every later frame is
	  // checked.
	  if(time<5)
	  {
	  time = time + 1;
	  }
	  
	  if(time == 5)
	  {
	  
	  mouse_x = Input.mousePosition.x;
	  mouse_y = Screen.height-Input.mousePosition.y;
	  
	    // activate latches on the first touch that begins and is never cleared, so later frames
	    // test every touch.
	    if(Input.touchCount>0)
	    {
	    if(Input.GetTouch(0).phase == TouchPhase.Began){activate = 1;}
		}
		else
		{scale = 1;}
		
		if(activate == 1)
		{
		i=0;
			while(i<Input.touchCount)
			{
			
			touch_x = Input.GetTouch(i).position.x;
			// Touch y is measured from the bottom and GUI rects from the top, so y is flipped
			// before the bounds test.
			touch_y = Screen.height-Input.GetTouch(i).position.y;
			
			if(touch_x > mask_x)
			{if(touch_x < mask_x+mask_width)
			{if(touch_y > mask_y)
			{if(touch_y < mask_y+mask_height)
			{//ACTIVE///////////////////////////
			
			scale = 1.1f;
			print("pressed");
	
		if(Input.GetTouch(i).phase == TouchPhase.Began)
		{press();}
			}}}}
		
		i++;
		}
		}
	
  if(Screen.height-Input.mousePosition.y > y)
  {if(Screen.height-Input.mousePosition.y < y+height)
   {if(Input.mousePosition.x > x)
   {if(Input.mousePosition.x < x+width)
    {scale = 1.05f;
		if(Input.GetMouseButton(0))
		{scale = 1.1f;}
		
		// Requiring touchCount == 0 stops a touch, which Unity also reports as a mouse click, from
		// opening the page twice.
		if(Input.GetMouseButtonDown(0) && Input.touchCount == 0)
		{press();}
	
	return;}}}}
  scale=1;
	  
	  }
	
}
 
public void OnGUI(){
	GUI.color = new Color(1, 1, 1, alpha);
  GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + (width/2), y + (height/2)));

 
 GUI.DrawTexture(new Rect(x,y, width, height), button_image);
   
}
 
public void press(){
	Application.OpenURL("http://www.id.net");
}
 
}
