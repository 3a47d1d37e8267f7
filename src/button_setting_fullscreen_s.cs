/*
 * Draws the settings screen's fullscreen toggle, which switches between a 900 by 500 window and
 * fullscreen at the display's current resolution. Update recomputes the button and touch rectangle
 * from the screen size each frame, tests touches and the mouse, and leaves a scale. OnGUI uses
 * that scale to enlarge the texture around its centre at depth -100.
 */
using UnityEngine;

[System.Serializable]
public class button_setting_fullscreen_s : MonoBehaviour{
 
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
 
public void Start () {
	
// At 1000 by 600 pixels the button covers x 370 to 652 and y 283 to 382, between the continue and
// exit buttons.
x = Screen.width*0.3700004f;
y = Screen.height*0.4720006f;
width = Screen.width*0.2820002f;
height = Screen.height*0.164f;
 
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

}
 
public void Update () {
	
	x = Screen.width*0.3700004f;
	y = Screen.height*0.4720006f;
	width = Screen.width*0.2820002f;
	height = Screen.height*0.164f;
	mask_x = x;
	mask_y = y;
	mask_width = width;
	mask_height = height;
	 
	  // Input is ignored for the first five frames; time then stays at 5.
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
	    // activate latches once a first touch begins and is never reset.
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
			touch_y = Screen.height-Input.GetTouch(i).position.y;
			
			if(touch_x > mask_x)
			{if(touch_x < mask_x+mask_width)
			{if(touch_y > mask_y)
			{if(touch_y < mask_y+mask_height)
			{//ACTIVE///////////////////////////
			
			scale = 1.1f;
			print("pressed");
	
		// press runs only in the frame a touch begins, so a held finger toggles just once.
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
		
		// Requiring touchCount == 0 keeps a touch, also reported as a mouse click, from toggling
		// twice and cancelling itself.
		if(Input.GetMouseButtonDown(0) && Input.touchCount == 0)
		{press();}
	
	return;}}}}
  scale=1;
	  
	  }
	
}
 
public void OnGUI(){
	GUI.color = new Color(1, 1, 1, 1);
	GUI.depth = -100;
  GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + (width/2), y + (height/2)));

 
 GUI.DrawTexture(new Rect(x,y, width, height), button_image);
   
}
 
public void press(){
	
	
	
	// Unlike the corner fullscreen button, this toggle does not check Time.timeScale, so it acts
	// at any time scale.
	if(Screen.fullScreen)
	{Screen.SetResolution(900, 500, false);
		}
		else
		{
		// Fullscreen takes the display's current resolution; leaving fullscreen restores a fixed
		// 900 by 500 window.
		Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
	
}
 
}
