/*
 * Shows an instructions screen: a tall text image, chosen by system language (Greek, Polish,
 * otherwise English), that the user drags vertically with momentum. Update turns mouse drags into
 * the shared scroll and speed fields, and OnGUI draws the image at that scroll offset. Two buttons
 * switch scenes through coroutines, which first set hidetext so a loading message replaces the
 * text.
 */
using UnityEngine;
using System.Collections;


public class instractionsScene : MonoBehaviour
{
	public GUISkin skin;
	public GUIStyle style;
	public Texture textElTex;
	public Texture textPlTex;
	public Texture textEnTex;
	public Texture backTex;
	public Texture homeTex;

	private float textAcpect = 2.93f;

	private bool hidetext = false;

	public float scroll = 0;
	public float scrollMax = 0;
	private bool scrollMode = false;
	private Vector2 lastMousePos;
	private float speed = 0;

	void Start ()
	{

	}

	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{

		}

		// Lowest allowed scroll: screen height minus image height, e.g. width 1000, height 600
		// gives 600 - 1758 = -1158.
		scrollMax = -Screen.width*0.6f*textAcpect + Screen.height;

		if (Input.GetMouseButtonDown(0))
		{

			lastMousePos = Input.mousePosition;
			speed = 0;
		}

		if (Input.GetMouseButton(0))
		{
			scrollMode = true;

			// Moves speed 20% toward this frame's vertical mouse delta. Mouse y grows upward but
			// GUI y grows downward, hence the subtraction below.
			speed+=(Input.mousePosition.y - lastMousePos.y - speed)*0.2f;

			lastMousePos = Input.mousePosition;
			scroll-=speed;

		}
		else
		{
			// Past either end, the overshoot shrinks by 1% per frame while momentum decays faster.
			if (scroll<scrollMax)
			{
				scroll+=(scrollMax-scroll)*0.01f;
				scroll-=speed;
				speed*=0.9f;

			}
			else
		  	{
				if (scroll>0)
				{
					scroll-=scroll*0.01f;
					scroll-=speed;
					speed*=0.9f;
				}
				else
				{
					scroll-=speed;
					speed*=0.97f;
				}
			}


		}
		// Until the first press, the text drifts up 15 pixels per second until its bottom meets
		// the screen bottom.
		if (!scrollMode)
		{
			if (scroll>scrollMax)
			{
				scroll-=Time.deltaTime*15f;

			}
		}


	}

	void OnGUI()
	{
		GUI.skin = skin;
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backTex);

	    if (!hidetext)
		{
			if (Application.systemLanguage == SystemLanguage.Greek)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.2f, scroll, Screen.width*0.6f, Screen.width*0.6f*textAcpect), textElTex);
			}
			else if (Application.systemLanguage == SystemLanguage.Polish)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.2f, scroll, Screen.width*0.6f, Screen.width*0.6f*textAcpect), textPlTex);
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width*0.2f, scroll, Screen.width*0.6f, Screen.width*0.6f*textAcpect), textEnTex);
			}


			skin.button.fontSize = Mathf.RoundToInt(Screen.height*0.08f);
			if (GUI.Button(new Rect(Screen.width-Screen.height*0.33f,Screen.height*0.85f, Screen.height*0.3f, Screen.height*0.12f),"start"))
			{
				StartCoroutine(gotoMain());
			}
		}
		else
		{
			style.fontSize = Mathf.RoundToInt(Screen.height*0.05f);
			GUI.Label(new Rect(0, Screen.height*0.45f, Screen.width, Screen.height*0.05f),"please wait", style);
			GUI.Label(new Rect(0, Screen.height*0.5f, Screen.width, Screen.height*0.05f),"loading...", style);

		}


	    if (GUI.Button(new Rect(0,Screen.height*0.44f, Screen.height*0.12f, Screen.height*0.12f), homeTex, style))
	    {
	    	StartCoroutine(gotoHome());
	    }


	}

	IEnumerator gotoMain()
	{
		hidetext = true;
		// Waits one frame so the loading labels are drawn before the scene load starts.
		yield return new WaitForEndOfFrame();
	    Application.LoadLevel ("#main");
	}

	IEnumerator gotoHome()
	{
		hidetext = true;
		yield return new WaitForEndOfFrame();
	    Application.LoadLevel ("#Menu");
	}

}
