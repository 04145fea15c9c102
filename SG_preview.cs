/*
 * Previews a set of animations: OnGUI buttons start coroutines or call methods that play named
 * clips on the target's Animation component and set this object's Camera field of view. Boolean
 * fields carry state between presses: drawed and zoomIn flip on each use, and playerview gates
 * both aim actions. zoomStart and unZoom hand the zoom work to Update, which steps the field of
 * view one degree per frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SG_preview : MonoBehaviour
{
	public GameObject target;
	/// <summary>
	/// Indexed by pumpnumber, which wraps at 2, so only the first two clips are ever played and at
	/// least two must be assigned.
	/// </summary>
	public AnimationClip[] pumplist;
	public int pumpnumber;
	public bool drawed;
	public bool playerview;
	public bool zoomIn;
	public bool zoomStart;
	public bool unZoom;
	
	/// <summary>
	/// Starting state: drawn, player view, and the next aim press zooms in.
	/// </summary>
	public SG_preview()
	{
		drawed = true; 
		playerview = true; 
		zoomIn = true; 
	}
	
	public virtual IEnumerator fire()
	{
		GetComponent<Camera>().fieldOfView = 50f; 
		target.GetComponent<Animation>().Play("fire"); 
		yield return new WaitForSeconds(0.3f); 
		// Plays the pump clip for the current index, then advances it: 0, 1, 0, 1 over successive
		// shots.
		target.GetComponent<Animation>().Play(pumplist[pumpnumber].name); 
		pumpnumber++; 
		if ( pumpnumber == 2 )
		{
			pumpnumber = 0; 
		}
		yield return new WaitForSeconds(0.8f); 
		target.GetComponent<Animation>().Play("idle"); 
	}
	
	public virtual void reload()
	{
		GetComponent<Camera>().fieldOfView = 50f; 
		target.GetComponent<Animation>().Play("reloadStart"); 
		// The cross-fade blends from reloadStart into reloadCycle over 0.65 seconds.
		target.GetComponent<Animation>().CrossFade("reloadCycle", 0.65f); 
	}
	
	public virtual void run()
	{
		GetComponent<Camera>().fieldOfView = 50f; 
		target.GetComponent<Animation>().Play("runStart"); 
		target.GetComponent<Animation>().CrossFade("running", 0.5f); 
	}
	
	public virtual IEnumerator aimInOut()
	{
		// Both branches need playerview; when it is false, the press does nothing. zoomStart is
		// set only after the 0.5 second aimIn delay, so the camera zoom begins late.
		if ( zoomIn && playerview )
		{
			target.GetComponent<Animation>().Play("aimIn"); 
			zoomIn = false; 
			yield return new WaitForSeconds(0.5f); 
			zoomStart = true; 
			GetComponent<Animation>().Play("camAimIn"); 
		}
		else if ( !zoomIn && playerview )
		{
			target.GetComponent<Animation>().Play("aimOut"); 
			zoomIn = true; 
			unZoom = true; 
			GetComponent<Animation>().Play("camAimOut"); 
		}
	}
	
	public virtual IEnumerator drawholster()
	{
		GetComponent<Camera>().fieldOfView = 50f; 
		// Only the draw branch returns to idle, after 1.3 seconds.
		if ( drawed )
		{
			target.GetComponent<Animation>().Play("holster"); 
			drawed = false; 
		}
		else
		{
			target.GetComponent<Animation>().Play("draw"); 
			drawed = true; 
			yield return new WaitForSeconds(1.3f); 
			target.GetComponent<Animation>().Play("idle"); 
		}
	}
	
	public virtual IEnumerator aimshot()
	{
		// Already aimed: fires at once. Otherwise it first aims in as aimInOut does and fires 1.25
		// seconds after the press.
		if ( !zoomIn && playerview )
		{
			target.GetComponent<Animation>().Play("aimFire"); 
			target.GetComponent<Animation>().CrossFade("aimPump", 0.2f); 
		}
		else if ( zoomIn && playerview )
		{
			target.GetComponent<Animation>().Play("aimIn"); 
			zoomIn = false; 
			yield return new WaitForSeconds(0.5f); 
			zoomStart = true; 
			GetComponent<Animation>().Play("camAimIn"); 
			yield return new WaitForSeconds(0.75f); 
			target.GetComponent<Animation>().Play("aimFire"); 
			target.GetComponent<Animation>().CrossFade("aimPump", 0.2f); 
		}
	}
	
	public virtual void switchview()
	{
		// Shows SG_HP alone or the other three renderers instead, looked up by name on each call.
		if ( playerview )
		{
			GameObject.Find("SG_HP").GetComponent<Renderer>().enabled = true; 
			GameObject.Find("hands").GetComponent<Renderer>().enabled = false; 
			GameObject.Find("shell").GetComponent<Renderer>().enabled = false; 
			GameObject.Find("SGmesh").GetComponent<Renderer>().enabled = false; 
			playerview = false; 
		}
		else
		{
			GameObject.Find("SG_HP").GetComponent<Renderer>().enabled = false; 
			GameObject.Find("hands").GetComponent<Renderer>().enabled = true; 
			GameObject.Find("shell").GetComponent<Renderer>().enabled = true; 
			GameObject.Find("SGmesh").GetComponent<Renderer>().enabled = true; 
			playerview = true; 
		}
	}
	
	public virtual void Update()
	{
		if ( zoomStart )
		{
			// Starting from 50, the view narrows to 30 in 20 frames; unZoom widens from 30 back to
			// 50 in the same number.
			GetComponent<Camera>().fieldOfView = GetComponent<Camera>().fieldOfView - 1; 
			if ( GetComponent<Camera>().fieldOfView < 31 )
			{
				zoomStart = false; 
			}
		}
		if ( unZoom )
		{
			GetComponent<Camera>().fieldOfView = GetComponent<Camera>().fieldOfView + 1; 
			if ( GetComponent<Camera>().fieldOfView > 49.1f )
			{
				unZoom = false; 
			}
		}
	}
	
	public virtual void OnGUI()
	{
		if ( GUI.Button(new Rect(10, 10, 120, 25), "random fire (3)") )
		{
			StartCoroutine(fire()); 
		}
		if ( GUI.Button(new Rect(140, 10, 70, 25), "reload") )
		{
			reload(); 
		}
		if ( GUI.Button(new Rect(220, 10, 115, 25), "draw/holster ") )
		{
			StartCoroutine(drawholster()); 
		}
		if ( GUI.Button(new Rect(345, 10, 30, 25), "run ") )
		{
			run(); 
		}
		if ( GUI.Button(new Rect(385, 10, 110, 25), "Aim in & out") )
		{
			StartCoroutine(aimInOut()); 
		}
		if ( GUI.Button(new Rect(505, 10, 80, 25), "Aim shot") )
		{
			StartCoroutine(aimshot()); 
		}
		if ( GUI.Button(new Rect(595, 10, 130, 25), "player/world model") )
		{
			switchview(); 
		}
	}
}
