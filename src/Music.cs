using UnityEngine;

/// <summary>
/// A jelly button: plays its own sound on press and, during a round, checks it against the expected
/// sequence entry.
/// </summary>
public class Music : MonoBehaviour 
{
	void OnPress (bool isDown) 
	{
		// A press of the button that solved the round keeps its replay on and any other ends it; none
		// starts it, as a button's flag outlives its round.
		GameObject.Find ("Znak").GetComponent<Cycle> ().ClicMelody &= clic;
		if (isDown)	
		{
			print (this.gameObject.name);
			TweenScale.Begin(this.gameObject, 0f, new Vector3(1.2f,1.2f,1f));
			PlayAndCheck();
		}
		else 
		{
			TweenScale.Begin(this.gameObject, 0f, new Vector3(1,1,1));
		}
	}
	
	private string imya;
	private static int Nm = 0;
	private bool clic;
	
	void Start ()
	{
		// Progress is static and outlives the scene: a round left half-guessed must not carry over.
		Nm = 0;
	}
	
	void PlayAndCheck()
	{
		imya = this.gameObject.name;
		this.audio.PlayOneShot (this.audio.clip);
		if (Cycle.igranahata == true) 
		{
			GameS();
		}
	}
	
	public void GameS()
	{
		// Once the last marker shows button_1 the round is solved and further presses are ignored.
		if (GameObject.Find ("arc_"+(Cycle.level+2).ToString()).GetComponent<UISprite>().spriteName != "button_1") 
		{
			clic = false;
			// Matching is by GameObject name against the expected AudioSource's name, so they must
			// be named alike.
			if(Cycle.Guess[Nm].name == imya)
				{
					GameObject.Find ("arc_"+(Nm+1).ToString()).GetComponent<UISprite>().spriteName = "button_1";
					Cycle.SprName[Nm] = "button_1";
					Nm++;
					if(Nm>(Cycle.level+1))
						{
							clic = true;
							Nm = 0;
							Cycle.igranahata = false;
						}
					GameObject.Find ("Znak").GetComponent<Cycle> ().ClicMelody = clic;
				}
			else 
			{
				// A wrong press resets progress and clears every marker of the round.
				Nm = 0;
				for (int i = 1; i <= Cycle.level+2; i++) 
					{
						GameObject.Find ("arc_"+i.ToString()).GetComponent<UISprite>().spriteName = "button_3";
						Cycle.SprName[i - 1] = "button_3";
					}
			}
		}
	}
}
