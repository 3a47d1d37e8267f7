/*
 * Draws a login button on the right side of the screen; pressing it sends LoginRegisterExampleCode
 * to the id_plugin object. Once was_login receives a nonzero value, the button turns into a
 * shadowed Welcome greeting showing the name given to user_name. Update recomputes the rectangle
 * and tests touches and the mouse only while login is 0 and no settings overlay exists, leaving a
 * scale that OnGUI uses to enlarge the texture around its centre. FixedUpdate fades alpha in after
 * a short delay.
 */
using UnityEngine;

[System.Serializable]
public class button_login_s : MonoBehaviour{
 
public Texture2D button_image;
[HideInInspector]  public float touch_x;
[HideInInspector]  public float touch_y;
[HideInInspector] public float width;
[HideInInspector] public float height;
[HideInInspector] public float mask_width;
[HideInInspector] public float mask_height;
[HideInInspector]  public float x;
[HideInInspector]  public float y;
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
 
	public Texture2D empty;
	/// <summary>
	/// A value of 0 shows the button and accepts input; any other value shows the greeting and
	/// stops input.
	/// </summary>
	private int login;
	
	public GUIStyle font;
	public GUIStyle font_shadow;
	private string player_name;
	
	private float alpha;
 
	private int step=0;

public void Start () {
	
x = Screen.width*0.7799971f;
y = Screen.height*0.5280003f;
width = Screen.width*0.2060001f;
height = Screen.height*0.1379999f;
 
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

step = step + 1;
// After 30 fixed steps alpha rises 0.02 per step, so from its start at 0 it reaches 1 about 50
// steps later.
if(step>30){if(alpha < 1)
{alpha = alpha + 0.02f;}}
}
 
public void Update () {
	
	// While the settings overlay object exists, the button skips all layout and input and keeps
	// its last scale.
	if(GameObject.Find("setting_set(Clone)")==null)
	{
	
	x = Screen.width*0.7799971f;
	y = Screen.height*0.5280003f;
	width = Screen.width*0.2060001f;
	height = Screen.height*0.1379999f;
	mask_x = x;
	mask_y = y;
	mask_width = width;
	mask_height = height;
	 
	 if(login == 0)
	 {
	 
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
	    // activate latches on the first touch to begin and is never reset.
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
	
		// press is called only in the frame a touch begins, so holding a finger on the button
		// sends a single message.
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
		
		// Requiring touchCount == 0 keeps a touch, also reported as a mouse click, from sending
		// the message twice.
		if(Input.GetMouseButtonDown(0) && Input.touchCount == 0)
		{press();}
	
	return;}}}}
  scale=1;
	  
	  }
	  
	 }
	 
	 }
	
}
 
public void OnGUI(){
	
	GUI.color = new Color(1, 1, 1, alpha);
	// A depth of 100 places the button behind GUI drawn at lower depths, such as the settings
	// buttons at -100.
	GUI.depth = 100;
  GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + (width/2), y + (height/2)));

 if(login == 0)
 {
 GUI.DrawTexture(new Rect(x,y, width, height), button_image);
   }
   else
   {
   GUI.DrawTexture(new Rect(x,y, width, height), empty);
   
   // Each label is drawn twice, first offset 2 pixels in the shadow style and then in place on
   // top; Welcome sits 0.7 of the height above the name.
   GUI.Label(new Rect(x+2,y+2, width, height), player_name+"!", font_shadow);
   GUI.Label(new Rect(x,y, width, height), player_name+"!", font);
   
   GUI.Label(new Rect(x+2,y+2-(height*0.7f), width, height), "Welcome,", font_shadow);
   GUI.Label(new Rect(x,y-(height*0.7f), width, height), "Welcome,", font);
   
   }
}
 
public void press(){
	GameObject.Find("id_plugin").SendMessage("LoginRegisterExampleCode");
}
 
public void was_login(int value){
	login = value;
}
 
public void user_name(string value2){
	player_name = value2;
}
 
}
