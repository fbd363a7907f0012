/*
 * Runs a listening round: it picks one of three clip sets and a random sequence of level+2 clips,
 * plays them while highlighting arcs named arc_1 onward, and lets Music check presses against
 * Guess. One button cycles its sprite through skip, play, pause and refresh, and OnPress acts on
 * that name. Update drives timed playback while clic is set and a looping replay while ClicMelody
 * is set; Guess, SprName, level, igranahata and timer are static, shared with Music and Clr.
 */
using UnityEngine;

public class Cycle : MonoBehaviour {
	public AudioSource[] cycle_1;
	public AudioSource[] cycle_2;
	public AudioSource[] cycle_3;
	private System.Random rand;
	/// <summary>
	/// Guess[i] is the clip for note i; each round fills only the first level+2 slots.
	/// </summary>
	public static AudioSource[] Guess;
	private int papka, melodya, game, activ;
	private float time;
	private bool clic;
	private static int Nm = 0;
	public bool ClicMelody;
	public static int level = 0;
	public static bool igranahata = false;
	/// <summary>
	/// The sprite each arc returns to after its highlight; Music sets "button_1" for correctly
	/// guessed notes.
	/// </summary>
	public static string[] SprName;
	private GameObject Arc;
	private Arc[] arca; 
	/// <summary>
	/// Clr also advances this value; 0.1 here restarts it, and Clr sets -1 to stop it.
	/// </summary>
	public static float timer = 0.1f;
	private int seed;

	// Use this for initialization
	void Start () {
		Arc = transform.parent.gameObject;
		arca = Arc.GetComponentsInChildren<Arc> (); 
		// Rounds start with three notes, so arcs from index 3 stay hidden until later levels.
		for (int i = 3; i < arca.Length; i++) 
		{
			arca[i].gameObject.SetActive(false);
		}
		Guess = new AudioSource[12];
		SprName = new string[12];
		Spr ();
		level = 0;
		igranahata = false;
		PressSkip();
	}

	void Spr()
	{
		for(int i = 0; i < SprName.Length; ++i)
		{
			SprName[i] = "button_3";
		}
	}
	
	void OnPress (bool isDown) {
			if (isDown)	
				{
					if (this.gameObject.GetComponent<UISprite>().spriteName == "skip")
						{
							PressSkip ();
							GameObject.Find("Gelatin").GetComponent<Clr>().color = true;
							this.gameObject.GetComponent<UISprite>().spriteName = "play";
						}
					else 
					if (this.gameObject.GetComponent<UISprite>().spriteName == "play")
						{
							GameObject.Find("Gelatin").GetComponent<Clr>().color = false;
							clic = true;
							this.gameObject.GetComponent<UISprite>().spriteName = "pause";
							game = 0;
							igranahata = true;
						}
					else
					if (this.gameObject.GetComponent<UISprite>().spriteName == "pause")
						{
							PressPause();
						}
					else
					if (this.gameObject.GetComponent<UISprite>().spriteName == "refresh")
						{
							clic = true;
							this.gameObject.GetComponent<UISprite>().spriteName = "pause";
						   time = 0;	
						}
				}
			}
	
	void PressSkip()
	{
		timer = 0.1f;
		time = 0;
		if (ClicMelody) 
		{
			Spr ();
			PressPause ();
		}
		rand = new System.Random ((int) System.DateTime.Now.Ticks);
		level = level + 1;
		if (level > 1) 
		{
			if(level>10) 
			{
				level =10;
			}
			// Level 2 shows arca[3] for its fourth note; level is capped at 10, so at most 12
			// notes fill Guess's 12 slots.
			arca[level+1].gameObject.SetActive(true);
		}
		// Unity's integer Range excludes the maximum, so papka is 1, 2 or 3.
		papka = Random.Range(1,4);
		for (int i = 0; i < level+2; i++)
			{
				melodya = rand.Next (0,12);
				
				if (papka == 1)
				{
					Guess[i] = cycle_1[melodya].audio;
				}
				if (papka == 2)
				{
					Guess[i] = cycle_2[melodya].audio;
				}
				if (papka == 3)
				{
					Guess[i] = cycle_3[melodya].audio;
				}
				print(Guess[i]);
			}
	}
	
	void PressPlay()
	{
		// After a full playback, time = -1 keeps this method idle, because the else branch only
		// advances time while it is above -0.1.
		if(time > 0.992)
		{
			if (game < level+2) 
			{
				GameObject.Find ("arc_"+(game+1).ToString()).GetComponent<UISprite>().spriteName = "button_2";
				Guess[game].Play();
				
				if (game != 0) 
				{	
					GameObject.Find ("arc_"+(game).ToString()).GetComponent<UISprite>().spriteName = SprName[game-1];
				}
				time = 0;
				game = game + 1;
			} 
			else 
			{
				GameObject.Find ("arc_"+(level+2).ToString()).GetComponent<UISprite>().spriteName = SprName[level+1];
				
				time = -1;
				game = 0;
				clic = false;
				Guess[game].Stop();
				this.gameObject.GetComponent<UISprite>().spriteName = "refresh";
			}
		} 
		else 
		{
			if (time > -0.1f)
			time = time + Time.deltaTime;
		}
	}
	
	void PressPause()
	{
		ClicMelody = false;
		clic = false;
		this.gameObject.GetComponent<UISprite>().spriteName = "refresh";
		game = 0;
		for (int i = 0; i < level+2; i++) 
		{
			GameObject.Find ("arc_"+(i+1).ToString()).GetComponent<UISprite>().spriteName = SprName[i];
			Guess[i].Stop();
		}
	}

	// Update is called once per frame
	void Update () {
		if (clic == true)
			PressPlay ();
		if (ClicMelody )
		{
			this.gameObject.GetComponent<UISprite>().spriteName = "skip";
			if(time > 0.7)
			{
				if (game < level+2) 
				{
					GameObject.Find ("arc_"+(game+1).ToString()).GetComponent<UISprite>().spriteName = "button_3";
					Guess[game].Play();
					
					if (game != 0) 
					{	
						GameObject.Find ("arc_"+(game).ToString()).GetComponent<UISprite>().spriteName = SprName[game-1];
					}
					time = 0;
					game = game + 1;
				} 
				else 
				{
					GameObject.Find ("arc_"+(level+2).ToString()).GetComponent<UISprite>().spriteName = SprName[level+1];
					// time is left above 0.7, so the next frame starts the sequence again from
					// note 1.
					game = 0;
					this.gameObject.GetComponent<UISprite>().spriteName = "refresh";
				}
			} 
			else 
			{
					time = time + Time.deltaTime;
			}
		}
	}
}
