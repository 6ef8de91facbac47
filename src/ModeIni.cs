/*
 * Shows one mode's stored progress: on Start it reads the escape or riot level, chosen by
 * isEscapeLevel, and sets the bar length and label from it.
 */
using UnityEngine;

public class ModeIni : MonoBehaviour {
	
	public GameObject locked;
	public GameObject Unlocked;
	
	public bool isEscapeLevel;
	public Transform Levelbar;
	public TextMesh Levelvalue;
	
	void Start () {
		ModeInitalizer();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	public void ModeInitalizer(){
		if(isEscapeLevel){
			// Bar width is level/12, so level 6 gives half width and 12 fills it.
			Levelbar.localScale = new Vector3(PreferenceManager.getEscapeLevel()/12.0f,1,1);
			Levelvalue.text = PreferenceManager.getEscapeLevel().ToString();
		} else {
			Levelbar.localScale = new Vector3(PreferenceManager.getRiotLevel()/12.0f,1,1);
			Levelvalue.text = PreferenceManager.getRiotLevel().ToString();
		}
	}
	
	public void Tweena() {
		// Pulses to 1.05 scale and back with no end.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.05f, 1.05f, 1.05f), "time", .5f, "looptype", iTween.LoopType.pingPong));
	}
}
