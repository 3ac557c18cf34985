/*
 * Runs the start menu. Start makes the Baffle overlay transparent, records where the start button
 * and help panel sit, and begins two endless loops that pulse the title and bob the button. The
 * start button fades Baffle to opaque over 0.6 s and then deactivates this menu, which unhooks the
 * button handlers through OnDisable. Share and feedback go to EasySDK, and the share text carries
 * the stored Highest score.
 */
using UnityEngine;
using System.Collections;

public class GameStartManage : MonoBehaviour
{
		public tk2dUIItem StartButton;
		public tk2dUIItem Sound;
		public tk2dUIItem Share;
		public tk2dUIItem fankui;
		public tk2dUIItem help;
		public GameObject Title;
		public GameObject Baffle;
		public GameObject GameScene;
		public GameObject wind1;
		public GameObject scoremap;
		public GameObject hhhelp;
		Vector3 startbuttonposition;
		Vector3 helpposition;
		void Start ()
		{
			

				CYVETOPrefs.Init ("PREFS_KEY_PLACEHOLDER");
				iTween.Init (hhhelp);
				iTween.Init (StartButton.gameObject);
				iTween.FadeTo (Baffle, 0f, 0f);
				Baffle.SetActive (true);
				startbuttonposition = StartButton.transform.position;
				helpposition=hhhelp.transform.position;
				StartCoroutine ("StartButtonMove");
				StartCoroutine ("TitleShow");

		}
	

		void OnEnable ()
		{
				StartButton.OnClick += StartButton_OnClick;
				Sound.OnClick += Sound_OnClick;
				Share.OnClick += Share_OnClick;
				fankui.OnClick += fankui_OnClick;
				help.OnClick += help_OnClick;

		}

		void OnDisable ()
		{

				StartButton.OnClick -= StartButton_OnClick;
				Sound.OnClick -= Sound_OnClick;
				Share.OnClick -= Share_OnClick;
				fankui.OnClick -= fankui_OnClick;
				help.OnClick -= help_OnClick;
		}

		void StartButton_OnClick ()
		{//Start the game!!!!!
				StartCoroutine ("changetogame");
		}

		void Sound_OnClick ()
		{//sound off, or on again
				// Any nonzero volume mutes; only a volume of exactly 0 is restored to 1.
				AudioListener.volume = AudioListener.volume == 0 ? 1 : 0;
		}

		void Share_OnClick ()
		{//Share 
				EasySDK.CallShare ("我在绳子英雄中得了"+CYVETOPrefs.GetInt ("Highest")+"分，快来超越我吧！！", "我在绳子英雄中得了"+CYVETOPrefs.GetInt ("Highest")+"分，快来超越我吧！！");

		}

		void fankui_OnClick ()
		{//feedback
				EasySDK.CallFeedBack ();
		}
		void help_OnClick ()
		{//show our game's instructions
				// Drops the help panel to 1 unit below the start button's recorded position.
				iTween.MoveTo(hhhelp,iTween.Hash("position",new Vector3(startbuttonposition.x,startbuttonposition.y-1,startbuttonposition.z),"speed",10f));
		}
		IEnumerator changetogame ()
		{	
				iTween.FadeTo (Baffle, 1f, 0.6f);
				// Baffle is fully opaque before the menu is switched off.
				yield return new WaitForSeconds (0.6f);

				gameObject.SetActive (false);

				wind1.SetActive (true);
				scoremap.SetActive (true);
				GameScene.SetActive (true);
				
				iTween.FadeTo (Baffle, 0f, 0.6f);

		}

		/// <summary>
		/// Loops forever: alpha goes to 0.5 over 1 s, then back to 1 over 1 s. It ends only when
		/// the menu's coroutines stop.
		/// </summary>
		IEnumerator TitleShow ()
		{//bright for title
				yield return new WaitForSeconds (0.2f);
				while (true) {
						iTween.FadeTo (Title, 0.5f, 1f);
						yield return new WaitForSeconds (1f);
						iTween.FadeTo (Title, 1f, 1f);
						yield return new WaitForSeconds (1f);
				}
		}

		/// <summary>
		/// Switches the target between 0.2 below the recorded spot and the spot itself every
		/// second, whether or not the last move has finished.
		/// </summary>
		IEnumerator StartButtonMove ()
		{//move the start button's  up and down
				yield return new WaitForSeconds (0.2f);
				while (true) {
						iTween.MoveTo (StartButton.gameObject, iTween.Hash ("position", new Vector3 (startbuttonposition.x, startbuttonposition.y - 0.2f, startbuttonposition.z), "speed", 0.03f));
						yield return new WaitForSeconds (1f);
						iTween.MoveTo (StartButton.gameObject, iTween.Hash ("position", new Vector3 (startbuttonposition.x, startbuttonposition.y, startbuttonposition.z), "speed", 0.03f));
						yield return new WaitForSeconds (1f);
				}
		}
		void Update(){
			if (Input.GetMouseButtonDown(0))
			{
				// Any press sends the help panel back to its saved place, so a tap after opening
				// it hides it again.
				iTween.MoveTo(hhhelp,iTween.Hash("position",helpposition,"speed",10f));
			}
		}
}
