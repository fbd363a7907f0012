/*
 * Gives each child Music object's sprite a random name from "1" to "12", once at Start and again
 * whenever color is set and the shared Cycle.timer passes 0.3.
 */
using UnityEngine;

public class Clr : MonoBehaviour {
	private GameObject Jelly;
	public bool color;
	Music[] clrs;
	private int SpriteNumber;
	private System.Random RandoM;

	// Use this for initialization
	void Start () {
		RandoM = new System.Random ((int) System.DateTime.Now.Ticks);
		Jelly = gameObject;
		clrs = Jelly.GetComponentsInChildren<Music> ();
		Colorisimus ();
	}

	void Colorisimus()
	{
		for (int i = 0; i < clrs.Length; i++) 
		{
			SpriteNumber = RandoM.Next(1,13);
			clrs[i].gameObject.GetComponent<UISprite>().spriteName = SpriteNumber.ToString();
		}
	}
	// Update is called once per frame
	void Update () {
		if (color && Cycle.timer > 0.3)
				{
					Colorisimus();
					// -1 keeps the timer from advancing until Cycle.PressSkip sets it back to 0.1.
					Cycle.timer = -1;
				}
		else 
		if (Cycle.timer > 0)
			Cycle.timer += Time.deltaTime;
	}
}
