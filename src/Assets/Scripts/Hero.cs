/*
 * Drives the player. The hero walks right by itself and grabs a rope when it touches one. A tap
 * lets go with a push from the current wind, and each landing scores by how near the hero is to
 * the platform's x. Two rope-and-platform pairs, numbered 1 and 2, leapfrog: landing on one moves
 * the other ahead by the spacing measured at Start and rerolls its width and wind. The physics
 * state is carried by gravityScale (0 walking, 2 swinging, 1 flying or dead) and isswing. The
 * static score is read every frame by the score and game-over screens.
 */
using UnityEngine;
using System.Collections;

public class Hero : MonoBehaviour
{
	public tk2dTextMesh Nubber;
	public tk2dTextMesh windpoint;
	public tk2dSprite windsprite;
	/// <summary>
	/// Camera offset from the first platform, measured in Start. On landing, the camera is tweened
	/// to the platform's x plus the x part and its y minus the y part.
	/// </summary>
	float distanceofheroandcamerax;
	float distanceofheroandcameray;
	/// <summary>
	/// Spacing from the first platform to the second, measured in Start. Each new platform is
	/// placed this far right of, and this far below, the one just landed on.
	/// </summary>
	float distanceofcubesx;
	float distanceofcubesy;
	/// <summary>
	/// Set from grabbing a rope until landing; a tap in Update releases the hero only while this is
	/// true.
	/// </summary>
	bool isswing = false;
	/// <summary>
	/// Offset from rope anchor Head to rope end End. Every other Head is put back at its End plus
	/// this offset.
	/// </summary>
	float distanceofheadandendx;
	float distanceofheadandendy;
	/// <summary>
	/// Static, so it keeps its value across a scene reload; Start resets it to 0.
	/// </summary>
	public static int score;
	/// <summary>
	/// Rolled with each new platform. On release, direction 0 adds wind/15 to x speed and direction
	/// 1 subtracts wind/20.
	/// </summary>
	int wind;
	int winddirection;
	public GameObject End;
	public GameObject GameOver;
	public GameObject OO;
	public AudioClip Scoresound;
	public AudioClip death;
	public AudioClip defeat;

	void Awake ()
	{
		iTween.Init (GameObject.Find ("tk2dCamera"));
		iTween.Init (Nubber.gameObject);
	}
	// Use this for initialization
	void Start ()
	{
		//initial cube location
		distanceofcubesx = GameObject.Find ("Cube2").transform.position.x - GameObject.Find ("Cube").transform.position.x;
		distanceofcubesy = GameObject.Find ("Cube").transform.position.y - GameObject.Find ("Cube2").transform.position.y;

		distanceofheroandcamerax = GameObject.Find ("tk2dCamera").transform.position.x - GameObject.Find ("Cube").transform.position.x;
		distanceofheroandcameray = GameObject.Find ("Cube").transform.position.y - GameObject.Find ("tk2dCamera").transform.position.y;
		// Walks right at speed 1 with gravity off, so the hero moves level until it touches a
		// rope.
		rigidbody2D.velocity = new Vector2 (1, 0);
		GetComponent<tk2dSpriteAnimator> ().Play ("Walk");
		rigidbody2D.gravityScale = 0;


		distanceofheadandendx = GameObject.Find ("Head").transform.position.x - GameObject.Find ("End").transform.position.x;
		distanceofheadandendy = GameObject.Find ("Head").transform.position.y - GameObject.Find ("End").transform.position.y;
		// Lines up Head1 and Head2 over End1 and End2 using the first rope's Head-to-End offset.
		GameObject.Find ("Head1").transform.position = new Vector3 (GameObject.Find ("End1").transform.position.x + distanceofheadandendx, GameObject.Find ("End1").transform.position.y + distanceofheadandendy, GameObject.Find ("End1").transform.position.z);
		GameObject.Find ("Head2").transform.position = new Vector3 (GameObject.Find ("End2").transform.position.x + distanceofheadandendx, GameObject.Find ("End2").transform.position.y + distanceofheadandendy, GameObject.Find ("End2").transform.position.z);

		// Both the label and the static score need clearing, because score survives the reload
		// that restart and home perform.
		FindObjectOfType<GameSceneManage> ().Score.text = "0000";//reset score
		score = 0;
	}
	
	void OnCollisionEnter2D (Collision2D coll)
	{//collsion 
		// Grabbing the first rope. Stopping Distance keeps its 1-second resume from setting
		// gravity 0 and walking speed mid-swing. The body's rotation is frozen, its speed is
		// zeroed, and Swing ties it to the rope's DistanceJoint2D at the current distance. Gravity
		// 2 drives the swing.
		if (coll.gameObject.tag == "line") {
			StopCoroutine ("Distance");
			isswing = true;
			rigidbody2D.fixedAngle = true;
			rigidbody2D.velocity = new Vector2 (0, 0);
			GetComponent<tk2dSpriteAnimator> ().Play ("herostop");
			GameObject.Find ("Head").SendMessage ("Swing", gameObject);
			rigidbody2D.gravityScale = 2;
			// Turns off the colliders of the platform just left so the swinging hero passes
			// through them. Update turns the capital-named ones back on at release.
			GameObject.Find ("End").collider2D.enabled = false;
			GameObject.Find ("cube").collider2D.enabled = false;
			GameObject.Find ("Cube").collider2D.enabled = false;
			// The touched rope end now rides on the hero and sits at its position.
			coll.gameObject.transform.parent = gameObject.transform;
			coll.gameObject.transform.position = gameObject.transform.position;
		}
		
		// The first platform only ends the swing; it starts no scoring and plays no sound.
		if (coll.gameObject.tag == "cube") {
			isswing = false;
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
		}
		
		if (coll.gameObject.tag == "line1") {
			
			StopCoroutine ("Distance");
			isswing = true;
			rigidbody2D.fixedAngle = true;
			rigidbody2D.velocity = new Vector2 (0, 0);
			GetComponent<tk2dSpriteAnimator> ().Play ("herostop");
			GameObject.Find ("Head1").SendMessage ("Swing", gameObject);
			rigidbody2D.gravityScale = 2;
			GameObject.Find ("End1").collider2D.enabled = false;
			GameObject.Find ("cube1").collider2D.enabled = false;
			GameObject.Find ("Cube1").collider2D.enabled = false;
			coll.gameObject.transform.parent = gameObject.transform;
			coll.gameObject.transform.position = gameObject.transform.position;
			transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
		}
		
		// Landing on platform 1 moves platform 2 one spacing ahead of it, tweens the camera to
		// platform 1 and re-enables End1. Scoring then runs against platform 1.
		if (coll.gameObject.tag == "cube1") {
			
			Cube2 (GameObject.Find ("Cube1"));
			
			isswing = false;
			Vector3 cameraposition = new Vector3 ((GameObject.Find ("Cube1").transform.position.x + distanceofheroandcamerax), 
			                           (GameObject.Find ("Cube1").transform.position.y - distanceofheroandcameray), -10);
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("position", cameraposition));
			
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
			
			GameObject.Find ("End1").collider2D.enabled = true;
			// Started by name so the StopCoroutine("Distance") calls elsewhere can cancel it.
			StartCoroutine ("Distance",GameObject.Find("Cube1"));
		}
		
		// Same steps as the first rope, applied to rope 2, with rotation reset first.
		if (coll.gameObject.tag == "line2") {
			transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
			StopCoroutine ("Distance");
			isswing = true;
			rigidbody2D.fixedAngle = true;
			rigidbody2D.velocity = new Vector2 (0, 0);
			GetComponent<tk2dSpriteAnimator> ().Play ("herostop");
			GameObject.Find ("Head2").SendMessage ("Swing", gameObject);
			rigidbody2D.gravityScale = 2;
			GameObject.Find ("End2").collider2D.enabled = false;
			GameObject.Find ("cube2").collider2D.enabled = false;
			GameObject.Find ("Cube2").collider2D.enabled = false;
			coll.gameObject.transform.parent = gameObject.transform;
			coll.gameObject.transform.position = gameObject.transform.position;
			
			
		}
		
		// Mirror of the platform 1 landing: platform 1 is moved ahead of platform 2 and scoring
		// runs against platform 2.
		if (coll.gameObject.tag == "cube2") {
			Cube1 (GameObject.Find ("Cube2"));
			
			isswing = false;
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
			Vector3 cameraposition = new Vector3 ((GameObject.Find ("Cube2").transform.position.x + distanceofheroandcamerax), 
			                           (GameObject.Find ("Cube2").transform.position.y - distanceofheroandcameray), -10);
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("position", cameraposition));
			
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
			
			GameObject.Find ("End2").collider2D.enabled = true;
			StartCoroutine ("Distance",GameObject.Find("Cube2"));
		}
		
		// These checks do not exclude each other. A cube1 landing also runs here and then gets the
		// score sound below, and a Cube1 touch runs here and then the game-over block.
		if (coll.gameObject.tag == "cube" || coll.gameObject.tag == "cube1" || coll.gameObject.tag == "cube2" || 
				coll.gameObject.tag == "Cube" || coll.gameObject.tag == "Cube1" || coll.gameObject.tag == "Cube2") {
			isswing = false;
			GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("App").transform;
		}
		
		// Touching a capital-named object ends the game. Scoring stops, speed is zeroed and
		// gravity is set to 1, and the panel shows after the gameover delay.
		if (coll.gameObject.tag == "Cube" || coll.gameObject.tag == "Cube1" || coll.gameObject.tag == "Cube2") {//come to the end, game over!
			audio.PlayOneShot (death);//play sound effect
			StopCoroutine ("Distance");
			rigidbody2D.fixedAngle = true;
			rigidbody2D.velocity = new Vector2 (0, 0);
			rigidbody2D.gravityScale = 1;
			StartCoroutine ("gameover");
		}
		
		if (coll.gameObject.tag == "cube1" || coll.gameObject.tag == "cube2") {
			audio.PlayOneShot (Scoresound);//play sound effect
		}
	}

	/// <summary>
	/// After 0.4 s, slides the game-over panel to OO's position over 0.7 s.
	/// </summary>
	IEnumerator gameover(){
		yield return new WaitForSeconds(.4f);
		iTween.MoveTo(GameOver,OO.transform.position,.7f);
		
	}
	
	/// <summary>
	/// Resets End1 under Head1, then jumps Cube1 one spacing right and down from cube, which is the
	/// platform just landed on. It then reshapes Cube1 and rebuilds its collider.
	/// </summary>
	void Cube1 (GameObject cube)
	{//New obstacle
		GameObject.Find ("End1").transform.position = new Vector3 ((GameObject.Find ("Head1").transform.position.x - distanceofheadandendx), 
		                                                           (GameObject.Find ("Head1").transform.position.y - distanceofheadandendy), 
		                                                           GameObject.Find ("End1").transform.position.z);
		GameObject.Find ("End1").collider2D.enabled = false;
		
		
		Destroy (GameObject.Find ("Cube1").GetComponent<BoxCollider2D> ());
		GameObject.Find ("Cube1").transform.position = new Vector3 (cube.transform.position.x + distanceofcubesx, cube.transform.position.y - distanceofcubesy, cube.transform.position.z);
		float width;
		// Difficulty by score, with 4000 itself in the first tier. Up to 4000: width 0.7–1.4 and
		// wind 10–19. Up to 9000: width 0.5–1.2 and wind 15–59. Above that: width 0.3–0.7 and wind
		// 15–59. Integer Random.Range leaves out its top, so (0, 2) gives direction 0 or 1.
		if (score <= 4000) {
			
			width = Random.RandomRange (0.7f, 1.4f);
			winddirection = Random.Range (0, 2);
			wind = Random.Range (10, 20);
		} else if (score > 4000 && score <= 9000) {
			winddirection = Random.Range (0, 2);
			width = Random.RandomRange (0.5f, 1.2f);
			wind = Random.Range (15, 60);
		} else {
			winddirection = Random.Range (0, 2);
			width = Random.RandomRange (0.3f, 0.7f);
			wind = Random.Range (15, 60);
		}
		
		
		
		GameObject.Find ("Cube1").transform.localScale = new Vector3 (width, 1, 1);
		// Update parents End1 to Cube1 on release, so moving Cube1 carries End1 along. Head1 is
		// then put back at End1 plus the offset, keeping the rope over the moved platform.
		GameObject.Find ("Head1").transform.position = new Vector3 (GameObject.Find ("End1").transform.position.x + distanceofheadandendx,
		                                                            GameObject.Find ("End1").transform.position.y + distanceofheadandendy, GameObject.Find ("Head1").transform.position.z);
		
		BoxCollider2D boxcollider = GameObject.Find ("Cube1").AddComponent<BoxCollider2D> ();
		boxcollider.sharedMaterial = new PhysicsMaterial2D ("cube");
		// The new collider keeps the width it starts with but is given the fixed height.
		boxcollider.size = new Vector2 (boxcollider.size.x, 7.873137f);
		GameObject.Find ("cube1").collider2D.enabled = true;
		
		// Direction 0 shows sprite 26 and direction 1 shows 28; the label shows the rolled
		// strength.
		if (winddirection == 0) {
			windsprite.SetSprite (26);
		} else {
			windsprite.SetSprite (28);
		}
		windpoint.text = wind.ToString ();
	}
	
	/// <summary>
	/// Same steps as Cube1 applied to Cube2, with different wind ranges.
	/// </summary>
	void Cube2 (GameObject cube)
	{//again...
		GameObject.Find ("End2").transform.position = new Vector3 ((GameObject.Find ("Head2").transform.position.x - distanceofheadandendx), 
		                                                           (GameObject.Find ("Head2").transform.position.y - distanceofheadandendy),
		                                                           GameObject.Find ("End2").transform.position.z);
		GameObject.Find ("End2").collider2D.enabled = false;
		
		Destroy (GameObject.Find ("Cube2").GetComponent<BoxCollider2D> ());
		GameObject.Find ("Cube2").transform.position = new Vector3 (cube.transform.position.x + distanceofcubesx, cube.transform.position.y - distanceofcubesy, cube.transform.position.z);
		float width;
		// Same width tiers as Cube1, but the wind is 10–19, then 15–29, then 35–49.
		if (score <= 4000) {
			winddirection = Random.Range (0, 2);
			width = Random.RandomRange (0.7f, 1.4f);
			wind = Random.Range (10, 20);
		} else if (score > 4000 && score <= 9000) {
			winddirection = Random.Range (0, 2);
			width = Random.RandomRange (0.5f, 1.2f);
			wind = Random.Range (15, 30);
		} else if (score > 9000) {
			winddirection = Random.Range (0, 2);
			width = Random.RandomRange (0.3f, 0.7f);
			wind = Random.Range (35, 50);
		} else {
			winddirection = Random.Range (0, 2);
			width = Random.RandomRange (0.3f, 0.7f);
			wind = Random.Range (35, 50);
		}
		
		
		GameObject.Find ("Cube2").transform.localScale = new Vector3 (width, 1, 1);
		GameObject.Find ("Head2").transform.position = new Vector3 (GameObject.Find ("End2").transform.position.x + distanceofheadandendx,
		                                                            GameObject.Find ("End2").transform.position.y + distanceofheadandendy, GameObject.Find ("Head2").transform.position.z);
		
		
		
		BoxCollider2D boxcollider = GameObject.Find ("Cube2").AddComponent<BoxCollider2D> ();
		boxcollider.sharedMaterial = new PhysicsMaterial2D ("cube");
		boxcollider.size = new Vector2 (boxcollider.size.x, 7.873137f);
		GameObject.Find ("cube2").collider2D.enabled = true;
		
		if (winddirection == 0) {
			
			windsprite.SetSprite (26);
		} else {
			windsprite.SetSprite (28);
		}
		windpoint.text = wind.ToString ();
	}
	
	/// <summary>
	/// Scores a landing by the horizontal gap between the hero and the anchor's x. A gap up to 0.06
	/// gives +1000, up to 0.277 gives +500, up to 0.66 gives +100, and anything larger gives +0.
	/// For example, a gap of 0.2 adds 500. After 1 s the hero walks on at speed 1 with gravity 0.
	/// </summary>
	IEnumerator Distance (GameObject anchor)
	{
		rigidbody2D.velocity = new Vector2 (0, 0);
		Debug.Log (anchor.name);
		float distance = Mathf.Abs (transform.position.x - anchor.transform.position.x);
		Debug.Log (distance);
		if (distance <= 0.06f) {
			score += 1000;
			Nubber.text = "+1000";
			StartCoroutine ("Numbermove",Nubber.gameObject);
		}
		if (distance > 0.06f && distance <= 0.277f) {
			score += 500;
			Nubber.text = "+500";
			StartCoroutine ("Numbermove",Nubber.gameObject);
		}
		if (distance > 0.277f && distance <= 0.66f) {
			score += 100;
			Nubber.text = "+100";
			StartCoroutine ("Numbermove",Nubber.gameObject);
		}
		if (distance > 0.66f) {
			Nubber.text = "+0";
			StartCoroutine ("Numbermove",Nubber.gameObject);
		}
		Debug.Log (score);
		yield return new WaitForSeconds (1);
		
		rigidbody2D.fixedAngle = false;
		rigidbody2D.fixedAngle = true;
		rigidbody2D.velocity = new Vector2 (1, 0);
		GetComponent<tk2dSpriteAnimator> ().Play ("Walk");
		rigidbody2D.gravityScale = 0;
	}
	
	/// <summary>
	/// Floats the popup 0.6 up at the hero's x while it fades out over 0.7 s. It then clears the
	/// text and snaps the popup back down and opaque with zero-time tweens, ready for the next
	/// landing.
	/// </summary>
	IEnumerator Numbermove(GameObject num)
	{
		iTween.MoveTo (num, iTween.Hash ("position", new Vector3 (transform.position.x, num.transform.position.y + 0.6f, transform.position.z), "time", 0.7f));
		iTween.FadeTo (num, 0, 0.7f);
		yield return new WaitForSeconds (0.7f);
		Nubber.text = string.Empty;
		iTween.MoveTo (num, iTween.Hash ("position", new Vector3 (transform.position.x, num.transform.position.y - 0.6f, transform.position.z), "time", 0f));
		iTween.FadeTo (num, 1, 0f);
		
		
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {//When we hit the screen , will do this...

			// A tap counts only mid-swing. The camera follows the hero, the platform colliders
			// return and gravity drops to 1. Each rope end is handed back to its platform before
			// Down frees the joint.
			if (isswing) {
				GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("Hero").transform;
				if (GameObject.Find ("Cube2").collider2D != null) {
					GameObject.Find ("Cube2").collider2D.enabled = true;
				}
				if (GameObject.Find ("Cube1").collider2D != null) {
					GameObject.Find ("Cube1").collider2D.enabled = true;
				}
				if (GameObject.Find ("Cube").collider2D != null) {
					GameObject.Find ("Cube").collider2D.enabled = true;			
				}
				
				rigidbody2D.fixedAngle = false;
				rigidbody2D.gravityScale = 1;
				if (GameObject.Find ("End1") != null) {
					GameObject.Find ("End1").transform.parent = GameObject.Find ("Cube1").transform;
					GameObject.Find ("Head1").SendMessage ("Down");
				}
				if (GameObject.Find ("End2") != null) {
					GameObject.Find ("End2").transform.parent = GameObject.Find ("Cube2").transform;	
					GameObject.Find ("Head2").SendMessage ("Down");
				}
				if (GameObject.Find ("End") != null) {
					GameObject.Find ("End").transform.parent = GameObject.Find ("Cube").transform;
					GameObject.Find ("Head").SendMessage ("Down");
				}
				// Wind push: with wind 15 and direction 0, x speed rises by 1; with wind 20 and
				// direction 1, it falls by 1. Vertical speed is set to 0.
				if (winddirection == 0) {
					rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x + wind / 15f, 0);
				} else {
					rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x - wind / 20f, 0);
				}
			}
		}
		
		
		// Falling below End, or more than 3 units below Cube2, makes the body kinematic and slides
		// in the game-over panel. The check repeats every frame while it holds.
		if (gameObject.transform.position.y < End.transform.position.y || 
				gameObject.transform.position.y < GameObject.Find ("Cube2").transform.position.y - 3) {// out of the screen
			Debug.Log ("GameOver!!");
			rigidbody2D.isKinematic = true;
			iTween.MoveTo (GameOver, OO.transform.position, 0.7f);
			
		}
	}
	
	IEnumerator defeatsound ()
	{
		audio.PlayOneShot (defeat);
		yield return new WaitForSeconds (3.7f);
		
	}
	
	/// <summary>
	/// Acts only at gravity 1, which this code sets on release and on hitting a capital-named
	/// platform; walking (0) and swinging (2) are ignored.
	/// </summary>
	void over ()
	{
		if (rigidbody2D.gravityScale == 1) {
			Debug.Log ("GameOver!!");
			iTween.MoveTo (GameOver, OO.transform.position, 0.7f);
		}
	}
}
