using System;
using UnityEngine;
[Serializable]
public class FPSCounter : MonoBehaviour
{
	   public float updateInterval;

	   private float accum;
	   private int frames;
	   private float timeleft;
	   
	   public string lastFPS;
	   
	   public float min4FPS;
	   public float min4FPSGUI;
	   public float timeGone;
	   public GUIStyle numberStyle;
	   public GUIStyle smallNumberStyle;
	   

	   
	   public FPSCounter()
	   {
		   this.updateInterval = 0.5f;
		   this.numberStyle = new GUIStyle();
		   this.smallNumberStyle = new GUIStyle();
	   }
	   
	   public virtual void  Start()
	   {
		   timeGone = 0;
		   min4FPS = 1000;
		   numberStyle.normal.textColor = Color.red;
		   smallNumberStyle.normal.textColor = Color.red;
		   if (!guiText)
		   {
			   print("FramesPerSecond needs a GUIText component!");
			   enabled = false;
		   } else
		   {
			   timeleft = updateInterval;
		   }
	   }
	   
	   public virtual void  Update()
	   {
		   //Increase timeGone by time passed between each frame;
		   timeGone += Time.deltaTime;

		   //Update font sizes in case screen size changed
		   numberStyle.fontSize = Screen.height/18;
		   smallNumberStyle.fontSize = Screen.height/35;

		   timeleft -= Time.deltaTime;
		   // Dividing timeScale by deltaTime gives this frame's rate; a paused frame (timeScale 0,
		   // so deltaTime 0) adds zero, so a paused game reads as 0 FPS.
		   accum += Time.deltaTime > 0 ? Time.timeScale / Time.deltaTime : 0; //Gets rate of frames for each second
		   ++frames;

		   //Gets min
		   if (accum / frames < min4FPS)
		   {
			   min4FPS = accum / frames;
		   }
		   
		   
		   //Ready for new measurement!
		   if (timeGone > 4)
		   {
			   timeGone = 0;
		       min4FPSGUI = min4FPS;
			   // 1000 acts as a ceiling so the next window average always replaces it.
			   min4FPS = 1000;
		   }
		   else if(Time.time < 2.01f && Time.time > 2) {
			   timeGone = 0;
			   min4FPSGUI = min4FPS;
			   min4FPS = 1000;
		   }
		   else if (Time.time < 3.01f && Time.time > 3) {
			   timeGone = 0;
			   min4FPSGUI = min4FPS;
			   min4FPS = 1000;
		   }

		   // With updateInterval 0.5 and 60 frames at 60 FPS, lastFPS becomes "60.00".
		   if (timeleft <= 0) {
			   lastFPS = (accum / frames).ToString("f2");
			   timeleft = updateInterval;
			   accum = 0;
			   frames = 0;
		   }
		   
	   }
	   
	   public virtual void  OnGUI()
	   {
		   GUI.Label(new Rect(Screen.width - Screen.width/4, Screen.height - Screen.height/2, Screen.width / 10, Screen.height / 15), lastFPS, numberStyle);
		   GUI.Label(new Rect(Screen.width -Screen.width/4, Screen.height - Screen.height/2 + Screen.height/17, Screen.width / 10, Screen.height / 15),"Min4  " + min4FPSGUI.ToString("f2"), smallNumberStyle);
	   }
	   
	   public virtual void  Main()
	   {
	   }
}
