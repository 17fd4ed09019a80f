/*
 * Sweeps the material's _Progress from 1.4 toward 0 over shineTime (e.g. 1.05 at 0.5 s of 2 s),
 * then sets it to -0.4 and, unless stop is set, restarts after 3 s. StopShining cancels the sweep
 * and any pending restart.
 */
using UnityEngine;
using System.Collections;

public class ShineAdColony : MonoBehaviour {

	public float shineTime;
	public bool stop;
	public bool started;
	private float val;
	public void StartShining(){
		StartCoroutine("StartShiningCoroutine");
		
		if (!started){
			started = true;
		}
	}
	public void StopShining(){
		StopCoroutine("StartShiningCoroutine");
		this.CancelInvoke("StartShining");
	}
	IEnumerator StartShiningCoroutine(){
		float timePassed = 0f;
		while(timePassed < shineTime){
			val = 1.4f - (timePassed/shineTime)*1.4f;
			renderer.material.SetFloat("_Progress", val);
			timePassed += Time.deltaTime;
			
			yield return null;
		}
		renderer.material.SetFloat("_Progress",-0.4f);
		if (!stop){
			this.Invoke("StartShining", 3f);
		}
	}
}
