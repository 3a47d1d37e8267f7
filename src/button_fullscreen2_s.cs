/*
 * Draws a corner button at the top right of the screen that toggles between fullscreen and a 900
 * by 500 window. Update recomputes the rectangle from the screen size each frame and tests touches
 * and the mouse against it. It then sets scale, which OnGUI uses to enlarge the texture around its
 * centre. FixedUpdate owns the fade: on the menu_base scene alpha rises after a delay; elsewhere
 * it is held at 0.6 until del is called, after which the object fades out and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class button_fullscreen2_s : MonoBehaviour{
 
public Texture2D button_image;
[HideInInspector] public float touch_x;
[HideInInspector] public float touch_y;
[HideInInspector] public float width;
[HideInInspector] public float height;
[HideInInspector] public float mask_width;
[HideInInspector] public float mask_height;
[HideInInspector] public float x;
[HideInInspector] public float y;
[HideInInspector] public float mask_x;
[HideInInspector] public float mask_y;
 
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
 
private float alpha;
 
private int step=0;
 
private int depth_change=0;
private int del_time=0;
private int mo_active=0;
 
public void Start () {
	
y = 0;
// At 1000 by 600 pixels the button is about 102 wide and 110 high, and x is 898, so its right edge
// touches the screen edge.
width = Screen.width * 0.1019999f;
height = Screen.height * 0.184f;
x = Screen.width-width;
 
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
	
	// Outside the menu the button starts fully visible; on the menu alpha starts at 0 and
	// FixedUpdate fades it in.
	if(Application.loadedLevelName != "menu_base")
	{alpha = 1;}
	
}

public void FixedUpdate (){

if(Application.loadedLevelName == "menu_base")
{
step = step + 1;
// After 30 fixed steps alpha climbs 0.02 per step, so from 0 it reaches 1 about 50 steps later.
if(step>30){if(alpha < 1)
{alpha = alpha + 0.02f;}}
}
else
{
if(del_time>0)
{alpha = alpha - 0.1f;
if(alpha < 0){Destroy(this.gameObject);}
}
else{
alpha = 0.6f;
}
}
}
 
public void Update () {
	// After del, layout and input stop updating, so the fading button can no longer be pressed.
	if(del_time==0)
	{
	// While an object named setting_continue exists, the button is made fully opaque and raised
	// above it through depth_change.
	if(GameObject.Find("setting_continue") != null)
	{depth_change = 1;alpha=1;}
	else
	{depth_change = 0;}
	
	y = 0;
	width = Screen.width * 0.1019999f;
	height = Screen.height * 0.184f;
	x = Screen.width-width;
	mask_x = x;
	mask_y = y;
	mask_width = width;
	mask_height = height;
	 
	  // Input is ignored for the first five frames; time then stays at 5, so the check below runs
	  // on every later frame.
	  if(time<5)
	  {
	  time = time + 1;
	  }
	  
	  if(time == 5)
	  {
	  
	  mouse_x = Input.mousePosition.x;
	  mouse_y = Screen.height-Input.mousePosition.y;
	  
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
			// Input reports y from the bottom of the screen while GUI rects measure it from the
			// top, so y is flipped before the bounds test.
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
	alpha = 1;
		if(Input.GetMouseButton(0))
		{scale = 1.1f;}
		
		// Requiring touchCount == 0 keeps a touch, which Unity also reports as a mouse click, from
		// calling press a second time.
		if(Input.GetMouseButtonDown(0) && Input.touchCount == 0)
		{press();}
	
	// Returning here keeps the hover scale; scale falls back to 1 only when the pointer is
	// outside.
	return;}}}}
  scale=1;
	  
	  }
	
  }
}
 
public void OnGUI(){
	// Lower GUI.depth draws on top, so -100 raises the button over the settings overlay.
	if(depth_change == 0)
	{GUI.depth = 400;}
	else
	{GUI.depth = -100;}
	GUI.color = new Color(1, 1, 1, alpha);
	GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + (width/2), y + (height/2)));

 
 GUI.DrawTexture(new Rect(x,y, width, height), button_image);
   
}
 
public void press(){
	
	
	// Presses are ignored whenever Time.timeScale is anything but 1.
	if(Time.timeScale==1)
	{if(Screen.fullScreen)
	{Screen.SetResolution(900, 500, false);
		}
		else
		{
		// Going fullscreen uses the display's current resolution; leaving fullscreen restores a
		// fixed 900 by 500 window.
		Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
	}
	
}

public void del (){
// Any call makes del_time positive, which is all that Update and FixedUpdate check; repeated calls
// change nothing further.
del_time = del_time + 1;
}

}
