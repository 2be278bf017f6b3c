/*
 * Draws an on-screen button panel that drives one of two path objects by sending them Play, Pause,
 * Stop, Seek and Reverse messages. Start picks the first path. Each button acts on whichever path
 * is current, and SWITCH stops that one, swaps to the other and plays it.
 */
using UnityEngine;

[System.Serializable]
public class ExternalControlExampleJS : MonoBehaviour
{
	[SerializeField]
	private GameObject patha ;
	
	[SerializeField]
	private GameObject pathb ;
	
	private GameObject usePath ;
	
	// Use this for initialization
	public virtual void Start()
	{
		// default to using the first one
		if(patha == null)
		{
			return ;			
		}
		usePath = patha ;
	}
	
	public virtual void OnGUI()
	{
		// If patha was unassigned, Start leaves usePath null and no buttons are drawn.
		if (usePath == null)
		{
			return ;	
		}
		if(GUILayout.Button("START"))
		{
			usePath.SendMessage("Play") ;			
		}
		if(GUILayout.Button("PAUSE"))
		{
			usePath.SendMessage("Pause") ;		
		}
		if(GUILayout.Button("STOP"))
		{
			usePath.SendMessage("Stop") ;			
		}
		if(GUILayout.Button("PLAY FROM HALFWAY"))
		{
			usePath.SendMessage("Seek", 0.50f) ;
			usePath.SendMessage("Play") ;
		}
		if(GUILayout.Button("SWITCH"))
		{
			usePath.SendMessage("Stop") ;
			if(usePath == patha)
			{
				usePath = pathb ;	
			}
			else
			{
				usePath = patha ;	
			}
			usePath.SendMessage("Play") ;
		}
		if(GUILayout.Button("REVERSE"))
		{
			usePath.SendMessage("Reverse");	
		}
	}
}
