/*
 * Applies body colours to a car's materials. A CarPaint with none above it becomes main: it
 * registers the "carcolor" and "carcolor2" callbacks, records each colour in GameData and forwards
 * it to every CarPaint below. Each instance picks its material lazily on first use, so SetColor
 * works even before Start has run.
 */
using UnityEngine;

public class CarPaint : MonoBehaviour
{
	private Material mat;
	private bool initialized;
	private bool mainpaint;
	public bool ikirenk=false;
	public bool changereflection=true;
	private int color2=0;
	void OnEnable(){
	}
	void Start ()
	{
		if (initialized)
			return;
		CarPaint c;
		if(transform.parent!=null)
			c = transform.parent.GetComponentInParent<CarPaint> ();
		else c = GetComponentInChildren<CarPaint> ();
		// With no parent, GetComponentInChildren searches this object first, so a root CarPaint
		// normally finds itself here and counts as main.
		if (c == null || c == this) {
			Debug.Log(GetComponentInParent<CarPaint> ().name);
			mainpaint = true;
			GameGUI.RegisterP ("carcolor", new GameGUI.GUIVal.valwithparam(SetColor));
			GameGUI.RegisterP ("carcolor2", new GameGUI.GUIVal.valwithparam(SetColor2));
		}
		if (GetComponent<MeshRenderer> ()) {
			mat = GetComponent<MeshRenderer> ().materials [0];
			if (GetComponent<MeshRenderer> ().materials.Length > 1) {
				bool foundbody=false;
				// A material whose name contains "body" wins, the last one if there are several.
				// Only when none matches is a "paint" material sought, and failing both, the first
				// material stays.
				foreach(Material rr in GetComponent<MeshRenderer> ().materials){
					if(rr.name.ToLower().Contains("body")){
						mat=rr;
						foundbody=true;
					}
				}
				if(!foundbody){
					foreach(Material rr in GetComponent<MeshRenderer> ().materials){
						if(rr.name.ToLower().Contains("paint")){
							mat=rr;
						}
					}
				}
			}
		}
		initialized = true;
	}

	public void SetColor (params object[] parameters)
	{
		if (parameters.Length == 0)
			return;
		Color col = (Color)(parameters [0]);


		if (!initialized)
			Start ();
		if(mat){
		mat.color = col;
		if(changereflection){
			// The reflection tint is 0.2 darker per channel, so (0.5,0.7,0.4) gives (0.3,0.5,0.2).
			mat.SetColor ("_ReflectColor",new Color(col.r-0.2f,col.g-0.2f,col.b-0.2f));
		}
			}
		if (mainpaint) {
			GameData.AddCarSpec ("Color", col);
			// GetComponentsInChildren includes this component, hence the self check. Children are
			// not main, so they do not forward the colour again.
			foreach (CarPaint c in GetComponentsInChildren<CarPaint> ()) {
				if (c != this) {
					c.SetColor (new object[] {
						col
					});
				}
			}
		}
	}
	public void SetColor2 (params object[] parameters){
		if (parameters.Length == 0)
			return;
		Color col = (Color)(parameters [0]);


		if (!initialized)
			Start ();
		if(mat){
			if(ikirenk){
			mat.SetColor("_Color2",col);
			}
		}
		if (mainpaint) {
			GameData.AddCarSpec ("Color2", col);
			foreach (CarPaint c in GetComponentsInChildren<CarPaint> ()) {
				// Only children with ikirenk set receive the second colour.
				if (c != this && c.ikirenk) {
					c.SetColor2 (new object[] {
						col
					});
				}
			}
		}
	}
}
