/*
 * Runs the game-over panel. Start makes the Baffle overlay transparent at once; the buttons are
 * hooked in OnEnable and unhooked in OnDisable. Restart and Home both fade Baffle to opaque over
 * 0.6 s and then load the Rope scene. Every frame the panel shows Hero.score and raises the stored
 * Highest value when the score beats it.
 */
using UnityEngine;
using System.Collections;

public class GameOverManager : MonoBehaviour
{
		public tk2dTextMesh Score;
		public tk2dTextMesh HighScore;
		public tk2dUIItem Share;
		public tk2dUIItem ReStart;
		public tk2dUIItem Home;

		public GameObject Baffle;
	// Use this for initialization
	void Start ()
		{

				CYVETOPrefs.Init ("PREFS_KEY_PLACEHOLDER");

				iTween.FadeTo (Baffle, 0f, 0f);
				Baffle.SetActive (true);

		}
	

		void OnEnable ()
		{
				Home.OnClick += OnHome_OnClick;
				ReStart.OnClick += OnReStart_OnClick;
				Share.OnClick += OnShare_OnClick;

		}

		void OnDisable ()
		{


				Home.OnClick -= OnHome_OnClick;
				ReStart.OnClick -= OnReStart_OnClick;
				Share.OnClick -= OnShare_OnClick;
		}
	
		void OnShare_OnClick ()
		{//Share 
				// The share text is built twice from the same stored Highest value.
				EasySDK.CallShare ("我在绳子英雄中得了"+CYVETOPrefs.GetInt ("Highest")+"分，快来超越我吧！！", "我在绳子英雄中得了"+CYVETOPrefs.GetInt ("Highest")+"分，快来超越我吧！！");
		}

		void OnReStart_OnClick ()
		{
				StartCoroutine ("changetorestart");
		}

		void OnHome_OnClick ()
		{
				StartCoroutine ("changetohome");
		}

		IEnumerator changetohome ()
		{	
				iTween.FadeTo (Baffle, 1f, 0.6f);
				yield return new WaitForSeconds (0.6f);
				iTween.FadeTo (Baffle, 0f, 0.6f);
				Application.LoadLevel ("Rope");

		}

		IEnumerator changetorestart ()
		{
				iTween.FadeTo (Baffle, 1f, 0.6f);
				yield return new WaitForSeconds (0.6f);
				iTween.FadeTo (Baffle, 0f, 0.6f);
				Application.LoadLevel ("Rope");
		}
	// Update is called once per frame
	void Update ()
		{
				Score.text = Hero.score.ToString ();

				// This compares and writes every frame, so Highest follows the score up as soon as
				// it is passed. The share button reads the same key.
				if (CYVETOPrefs.GetInt ("Highest") < Hero.score) {
						CYVETOPrefs.SetInt ("Highest",	Hero.score);

				}
				
				HighScore.text = CYVETOPrefs.GetInt ("Highest").ToString ();
		}
}
