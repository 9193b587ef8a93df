/*
 * Drives one dress-up screen, from the character's entrance through item picks, a photo step and a
 * scored result popup. Timing is chained through Invoke, InvokeRepeating and iTween oncomplete
 * callbacks rather than Update, so each step schedules the next. Each item grid click writes the
 * choice into GameManager, flies a copy of the item to the character, and then a "Continued"
 * method swaps the real sprite in 0.3 seconds later. Next fades to a white screen, resets the
 * layout and fades back. Background presses unlock the camera, whose frame tween triggers the
 * points popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Expects every public reference to be wired in the scene, and the makeup object from GameManager
/// to have hair at child index 5 and crown at child index 6.
/// </summary>
public class DressUpView : MonoBehaviour {

	/// <summary>
	/// One slot per item category, set to 1 once that category is picked: 0 dress, 1 necklace, 2
	/// shoes, 3 hair, 4 bag, 5 crown, 6 bracelet. CheckActivity shows the Next button when all
	/// seven sum to 7.
	/// </summary>
	private int[] tickCounter;
	/// <summary>
	/// Index of the next main grid child that MoveMainGrid will slide in.
	/// </summary>
	private int mainGridCounter;
	/// <summary>
	/// Index into backgroundsDataList for the next background press. It cycles 0 to 4.
	/// </summary>
	private int backgroundButtonCounter;
	/// <summary>
	/// Integer average of the item points from CalculatePoints, on a 0 to 100 scale judged by the
	/// divide by 100 in EnablePopUp.
	/// </summary>
	private int points;
	/// <summary>
	/// Target fill amount for the progress bar, equal to points / 100.
	/// </summary>
	private float progressBarFillValue;
	/// <summary>
	/// Counter shown while the bar fills. It counts up by one per tick, independent of points.
	/// </summary>
	private int score;
	/// <summary>
	/// Number of times ShowFlash has turned the flash on. Three shows end the repeating invoke.
	/// </summary>
	private int flashCounter;
	/// <summary>
	/// Hair and crown are children of the instantiated makeup object, not inspector fields, so they
	/// are looked up in SetViewContents.
	/// </summary>
	private GameObject hair;
	private GameObject crown;
	public RectTransform replaceImageStartPoint;
	public RectTransform mainGridEndPoint;
	public RectTransform characterEndPoint;
	public RectTransform dressEndPoint;
	public RectTransform necklaceEndPoint;
	public RectTransform shoeEndPoint;
	public RectTransform hairEndPoint;
	public RectTransform bagEndPoint;
	public RectTransform crownEndPoint;
	public RectTransform braceletEndPoint;
	public RectTransform particleStartPoint;
	public RectTransform characterPositionForNecklace;
	public RectTransform characterPositionForDress;
	public RectTransform characterPositionForBag;
	public RectTransform characterPositionForHair;
	public RectTransform characterPositionForCrown;
	public RectTransform characterPositionForBracelet;
	/// <summary>
	/// Snaps straight to each layout target, while the character itself tweens there over 0.2
	/// seconds.
	/// </summary>
	public RectTransform mainCharacterPoint;
	/// <summary>
	/// Its alpha is stepped up and down to hide the layout change between dressing and the photo
	/// step.
	/// </summary>
	public Image whiteScreen;
	public Image necklace;
	public Image dress;
	public Image bag;
	public Image bracelet;
	public Image shoes;
	public Image progressBar;
	public Text pointsText;
	public GameObject mainGrid;
	public GameObject grids;
	public GameObject dressGridContentObjects;
	public GameObject necklaceGridContentObjects;
	public GameObject shoeGridContentObjects;
	public GameObject hairGridContentObjects;
	public GameObject bagGridContentObjects;
	public GameObject crownGridContentObjects;
	public GameObject braceletGridContentObjects;
	public GameObject character;
	/// <summary>
	/// Temporary image that carries a picked item's sprite from the pointer to its slot on the
	/// character.
	/// </summary>
	public GameObject replaceImage;
	public GameObject nextButton;
	public GameObject cameraButton;
	public GameObject homeButton;
	public GameObject rateUsButton;
	public GameObject moreGamesButton;
	public GameObject backgroundButton;
	public GameObject changeBackground;
	public GameObject frame;
	public GameObject makeUpParent;
	public GameObject pointsPopUp;
	public GameObject tryAgain;
	public GameObject wellDone;
	public GameObject particles;
	public GameObject flash;

	// Use this for initialization
	void Start () {
		//Initialization for photoShootView ad
		GameManager.instance.isPhotoShootView = false;
		//Off all the counters
		this.tickCounter = new int[7];
		// Hair and crown start as already done, so only the other five categories must be picked
		// before Next can appear.
		this.tickCounter[3] = 1;
		this.tickCounter[5] = 1;
		this.mainGridCounter = 0;
		this.backgroundButtonCounter = 0;
		this.points = 0;
		this.score = 0;
		this.flashCounter = 0;

		//Start the view initialization
		Invoke("SetViewContents",0.1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	void OnDisable(){
		// Stops scene sounds when the view is disabled, so they do not keep playing after leaving
		// the scene.
		SoundManager.instance.StopSceneSounds ();
	}

	void ShowAd(){
		// Called 0.2 seconds after the white screen has faded out, once isPhotoShootView is true.
		ShowCharboostMethods.instance.showCharboostInterstitial ("Mid");
	}

	void SetViewContents(){
		//Instantiate the user customized makeup parent
		GameObject MakeUp = GameManager.instance.player.GetCharacterMakeUp ();
		// Passing false keeps the makeup's local position and scale relative to its new parent
		// instead of its old world placement.
		MakeUp.transform.SetParent (this.makeUpParent.transform, false);
		// These fixed child indices depend on the makeup prefab's child order. Reordering it would
		// change which images hair and crown sprites are written to.
		this.hair = MakeUp.transform.GetChild (5).gameObject;
		this.crown = MakeUp.transform.GetChild (6).gameObject;

		// The character moves over 0.75 seconds after a 0.5 second delay, so it arrives at about
		// 1.25 seconds. The main grid starts sliding at 1.5 seconds.
		MoveAction (this.character, this.characterEndPoint, 0.75f, iTween.EaseType.linear, iTween.LoopType.none, 0.5f);
		Invoke ("MoveMainGrid", 1.5f);
	}



	/*Method																		Effect
	 * 1. MoveAction																Move objects
	 * 2. MoveActionHorizontal														Move objects
	 * 3. RotateAction																Rotate objects
	 * 4. ScaleAction																Scale objects
	 * 5. RemoveWhiteScreen															Decrements White screen amount
	 * 6. FillWhiteScreen															Increments White screen amount
	 * 7. MoveMainGrid																Move the dressup menu icons
	 * 8. GenerateRandomPoints														Generate random points
	 * 9. PlayTada																	Play tada sound
	 * 10. PlayTryAgain																Play try again sound
	 * 11. ShowFlash																Enable and disable the flash screen
	 * 12. FillProgressBar															Fill the points bar
	 * 13. MoveItem																	Move the position
	 * 14. OnNecklaceGridClickedContinued											Particle show on character
	 * 15. OnDressGridClickedContinued												Particle show on character
	 * 16. OnHairGridClickedContinued												Particle show on character
	 * 17. OnBagGridClickedContinued												Particle show on character
	 * 18. OnCrownGridClickedContinued												Particle show on character
	 * 19. OnBraceletGridClickedContinued											Particle show on character
	 * 20. OnShoesGridClickedContinued												Particle show on character
	 * 21. CheckActivity															Check for next button visibility
	 * 22. EnableButtons															Enable popup screen buttons
	 * 23. CalculatePoints															Calcualte points based on the dressup
	 * 24. EnablePopUp																Enable the popup screen
	*/
	void MoveAction(GameObject obj,RectTransform location,float time,iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " "){
		// Builds iTween arguments that move obj to the world x and y of location, leaving z
		// unchanged. The oncomplete name is sent to this GameObject when the tween ends, which is
		// how OnCameraButtonClicked chains to EnablePopUp.
		Hashtable moveActionHashTable = new Hashtable ();
		moveActionHashTable.Add ("x", location.position.x);
		moveActionHashTable.Add ("y", location.position.y);
		moveActionHashTable.Add ("time", time);
		moveActionHashTable.Add ("easetype", actionType);
		moveActionHashTable.Add ("looptype", loopType);
		moveActionHashTable.Add ("delay", delayTime);
		moveActionHashTable.Add ("oncomplete", onCompleteFunction);
		moveActionHashTable.Add ("oncompletetarget", this.gameObject);
		iTween.MoveTo (obj, moveActionHashTable);
	}

	/// <summary>
	/// Same as MoveAction but sets only x, so vertical position is kept. Used to slide main grid
	/// buttons sideways into line.
	/// </summary>
	void MoveActionHorizontal(GameObject obj,RectTransform location,float time,iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " "){
		Hashtable moveActionHashTable = new Hashtable ();
		moveActionHashTable.Add ("x", location.position.x);
		moveActionHashTable.Add ("time", time);
		moveActionHashTable.Add ("easetype", actionType);
		moveActionHashTable.Add ("looptype", loopType);
		moveActionHashTable.Add ("delay", delayTime);
		moveActionHashTable.Add ("oncomplete", onCompleteFunction);
		moveActionHashTable.Add ("oncompletetarget", this.gameObject);
		iTween.MoveTo (obj, moveActionHashTable);
	}

	/// <summary>
	/// Rotates obj around z to an absolute angle of amount degrees, with the same timing and
	/// callback arguments as MoveAction.
	/// </summary>
	void RotateAction(GameObject obj,float amount,float time,iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " "){
		Hashtable moveActionHashTable = new Hashtable ();
		moveActionHashTable.Add ("z", amount);
		moveActionHashTable.Add ("time", time);
		moveActionHashTable.Add ("easetype", actionType);
		moveActionHashTable.Add ("looptype", loopType);
		moveActionHashTable.Add ("delay", delayTime);
		moveActionHashTable.Add ("oncomplete", onCompleteFunction);
		moveActionHashTable.Add ("oncompletetarget", this.gameObject);
		iTween.RotateTo (obj, moveActionHashTable);
	}

	/// <summary>
	/// Scales obj uniformly on all three axes to amount. Scale 0 is used to hide images and 1 to
	/// show them at full size.
	/// </summary>
	void ScaleAction(GameObject obj,float amount,float time,iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " "){
		Hashtable moveActionHashTable = new Hashtable ();
		moveActionHashTable.Add ("scale", new Vector3(amount,amount,amount));
		moveActionHashTable.Add ("time", time);
		moveActionHashTable.Add ("easetype", actionType);
		moveActionHashTable.Add ("looptype", loopType);
		moveActionHashTable.Add ("delay", delayTime);
		moveActionHashTable.Add ("oncomplete", onCompleteFunction);
		moveActionHashTable.Add ("oncompletetarget", this.gameObject);
		iTween.ScaleTo (obj, moveActionHashTable);
	}

	/// <summary>
	/// Each call lowers alpha by 0.05 and schedules itself again after 0.05 seconds. From 1 this
	/// takes about 20 steps, or 1 second. Only when alpha reaches 0 or below does it hide the
	/// screen and enable the character's button, so flipping is unavailable until the fade ends.
	/// </summary>
	void RemoveWhiteScreen(){
		if (this.whiteScreen.color.a > 0) {
			this.whiteScreen.color = new Color (this.whiteScreen.color.r, this.whiteScreen.color.g, this.whiteScreen.color.b, this.whiteScreen.color.a - 0.05f);
			Invoke ("RemoveWhiteScreen", 0.05f);
		} else {
			Invoke ("ShowAd", 0.2f);
			GameManager.instance.isPhotoShootView = true;
			this.whiteScreen.gameObject.SetActive (false);
			this.character.GetComponent<Button> ().enabled = true;
		}
	}

	/// <summary>
	/// Mirrors RemoveWhiteScreen, raising alpha by 0.05 every 0.05 seconds. At full white it hides
	/// all grids, shows the background button and resets the character to its base spot and scale,
	/// then starts fading out. The reset happens while the screen is opaque, so the jump is not
	/// seen.
	/// </summary>
	void FillWhiteScreen(){
		if (this.whiteScreen.color.a < 1) {
			this.whiteScreen.color = new Color (this.whiteScreen.color.r, this.whiteScreen.color.g, this.whiteScreen.color.b, this.whiteScreen.color.a + 0.05f);
			Invoke ("FillWhiteScreen", 0.05f);
		} else {
			this.mainGrid.SetActive (false);
			for (int i = 0; i < grids.transform.childCount; i++) {
				this.grids.transform.GetChild (i).gameObject.SetActive (false);
			}
			this.backgroundButton.SetActive (true);
			this.character.transform.position = this.characterEndPoint.transform.position;
			this.mainCharacterPoint.transform.position = this.characterEndPoint.transform.position;
			// A scale of exactly 1 on x is what OnCharacterClicked compares against to decide
			// which way to flip.
			this.character.transform.localScale = Vector3.one;
			RemoveWhiteScreen ();
		}
	}

	void MoveMainGrid(){
		// Sends one child per call, 0.15 seconds apart, each sliding for 0.5 seconds. With seven
		// children the last starts about 0.9 seconds after the first. Recursion stops once the
		// counter reaches childCount.
		if (this.mainGridCounter < this.mainGrid.transform.childCount) {
			MoveActionHorizontal (this.mainGrid.transform.GetChild (this.mainGridCounter).gameObject, this.mainGridEndPoint, 0.5f, iTween.EaseType.easeOutBack, iTween.LoopType.none, 0);
			this.mainGridCounter++;
			Invoke ("MoveMainGrid", 0.15f);
		}
	}

	void GenerateRandomPoints(){
		// Post-increment shows the old value, so the nth call displays n-1. The score checks below
		// therefore fire on the calls that display 50 and 75, just under the 75 point pass mark
		// used in FillProgressBar.
		this.pointsText.text = this.score++ + "";
		if (this.score == 51) {
			this.pointsText.color = new Color (255f, 255f, 0f);
		}
		if (this.score == 76) {
			this.pointsText.color = new Color (0f, 255f, 0f);
		}
	}

	void PlayTada(){
		SoundManager.instance.PlayTadaMusic ();
	}

	void PlayTryAgain(){
		SoundManager.instance.PlayTryAgainMusic ();
	}

	void ShowFlash(){
		// Called repeatedly every 0.2 seconds from OnCameraButtonClicked. Each on-off pair is one
		// flash, and the invoke is cancelled on the off step after the third on step.
		if (this.flash.activeSelf) {
			this.flash.SetActive (false);
			if (flashCounter == 3) {
				CancelInvoke ("ShowFlash");
			}
		} else {
			this.flash.SetActive (true);
			this.flashCounter++;
		}
	}

	void FillProgressBar(){
		// Adds 0.01 every 0.02 seconds until the target is reached. For points = 80, the target is
		// 0.8, which takes about 80 steps or 1.6 seconds. GenerateRandomPoints ticks at the same
		// rate, so the shown counter rises alongside the bar.
		if (progressBar.fillAmount < this.progressBarFillValue) {
			this.progressBar.fillAmount += 0.01f;
			Invoke ("FillProgressBar", 0.02f);
		} else {
			this.particles.SetActive (true);
			SoundManager.instance.PlaySparkleSound ();
			// Replaces the running counter with the real points and stops the counter, so the
			// final figure is exact.
			this.pointsText.text = this.points + "";
			CancelInvoke ("GenerateRandomPoints");
			// The pass mark is 75. Either branch plays a voice at once, a second sound about 1.1
			// to 1.2 seconds later, and scales the matching banner in after 1 second.
			if (this.points >= 75) {
				SoundManager.instance.PlayAwesomeMusic ();
				Invoke ("PlayTada", 1.1f);
				ScaleAction (this.wellDone, 1f, 0.5f, iTween.EaseType.linear, iTween.LoopType.none, 1f);
			} else {
				SoundManager.instance.PlayOhNoMusic ();
				Invoke ("PlayTryAgain", 1.2f);
				ScaleAction (this.tryAgain, 1f, 0.5f, iTween.EaseType.linear, iTween.LoopType.none, 1f);
			}
			// Home, more games and rate buttons appear 2 seconds after the result, once the banner
			// has scaled in.
			Invoke ("EnableButtons", 2f);
		}
	}

	/// <summary>
	/// Puts replaceImage at the pointer position converted to world space, with z forced to 0 so
	/// the UI image stays on the canvas plane. It then tweens it to endPoint while growing to 1.3
	/// over 0.3 seconds. A second scale tween delayed 0.3 seconds snaps it to 0, timed with the
	/// Invoke of the matching "Continued" method.
	/// </summary>
	void MoveItem(RectTransform endPoint, Sprite item){
		this.replaceImage.transform.localScale = Vector3.zero;
		this.replaceImage.GetComponent<Image> ().sprite = item;
		this.replaceImage.GetComponent<Image> ().SetNativeSize ();
		this.replaceImage.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		this.replaceImage.transform.position = new Vector3 (this.replaceImage.transform.position.x, this.replaceImage.transform.position.y, 0f);
		MoveAction (this.replaceImage, endPoint, 0.3f, iTween.EaseType.linear, iTween.LoopType.none);
		ScaleAction (this.replaceImage, 1.3f, 0.3f, iTween.EaseType.linear, iTween.LoopType.none);
		ScaleAction (this.replaceImage, 0.0f, 0.001f, iTween.EaseType.linear, iTween.LoopType.none, 0.3f);
	}

	/// <summary>
	/// Same flight as MoveItem but grows only to 0.3, a smaller in-flight size for hair sprites.
	/// </summary>
	void MoveHair(RectTransform endPoint, Sprite item){
		this.replaceImage.transform.localScale = Vector3.zero;
		this.replaceImage.GetComponent<Image> ().sprite = item;
		this.replaceImage.GetComponent<Image> ().SetNativeSize ();
		this.replaceImage.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		this.replaceImage.transform.position = new Vector3 (this.replaceImage.transform.position.x, this.replaceImage.transform.position.y, 0f);
		MoveAction (this.replaceImage, endPoint, 0.3f, iTween.EaseType.linear, iTween.LoopType.none);
		ScaleAction (this.replaceImage, 0.3f, 0.3f, iTween.EaseType.linear, iTween.LoopType.none);
		ScaleAction (this.replaceImage, 0.0f, 0.001f, iTween.EaseType.linear, iTween.LoopType.none, 0.3f);
	}

	/// <summary>
	/// Same flight as MoveItem but grows to 1, used for crown sprites.
	/// </summary>
	void MoveCrown(RectTransform endPoint, Sprite item){
		this.replaceImage.transform.localScale = Vector3.zero;
		this.replaceImage.GetComponent<Image> ().sprite = item;
		this.replaceImage.GetComponent<Image> ().SetNativeSize ();
		this.replaceImage.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		this.replaceImage.transform.position = new Vector3 (this.replaceImage.transform.position.x, this.replaceImage.transform.position.y, 0f);
		MoveAction (this.replaceImage, endPoint, 0.3f, iTween.EaseType.linear, iTween.LoopType.none);
		ScaleAction (this.replaceImage, 1f, 0.3f, iTween.EaseType.linear, iTween.LoopType.none);
		ScaleAction (this.replaceImage, 0.0f, 0.001f, iTween.EaseType.linear, iTween.LoopType.none, 0.3f);
	}

	void OnNecklaceGridClickedContinued(){
		SoundManager.instance.PlaySparkleSound ();
		SoundManager.instance.PlayRandomAppreciationVoice ();
		ParticleManager.instance.ShowParticle (this.necklaceEndPoint, "pinkSparkle");
		// Reloads the sprite by the selected item's in-game image name. SetNativeSize then sizes
		// the image to that sprite's pixel size.
		this.necklace.sprite = Resources.Load<Sprite> (GameManager.instance.selectedNecklace.getInGameImageName());
		this.necklace.SetNativeSize ();

		//Enable girds back
		for (int i = 0; i < necklaceGridContentObjects.transform.childCount; i++) {
			necklaceGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = true;
		}
	}

	void OnDressGridClickedContinued(){
		SoundManager.instance.PlaySparkleSound ();
		SoundManager.instance.PlayGorgeousDressMusic ();
		ParticleManager.instance.ShowParticle (this.dressEndPoint, "pinkSparkle");
		this.dress.sprite = Resources.Load<Sprite> (GameManager.instance.selectedDress.getInGameImageName());
		this.dress.SetNativeSize ();

		//Enable girds back
		for (int i = 0; i < dressGridContentObjects.transform.childCount; i++) {
			dressGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = true;
		}
	}

	void OnHairGridClickedContinued(){
		SoundManager.instance.PlaySparkleSound ();
		SoundManager.instance.PlayPerfectHairCutMusic ();
		ParticleManager.instance.ShowParticle (this.hairEndPoint, "pinkSparkle");
		// Hair is a child of the makeup object, so its Image is fetched from that GameObject
		// instead of an inspector field.
		this.hair.GetComponent<Image> ().sprite = Resources.Load<Sprite> (GameManager.instance.selectedHair.getInGameImageName());
		this.hair.GetComponent<Image> ().SetNativeSize ();

		//Enable girds back
		for (int i = 0; i < hairGridContentObjects.transform.childCount; i++) {
			hairGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = true;
		}
	}

	void OnBagGridClickedContinued(){
		SoundManager.instance.PlaySparkleSound ();
		SoundManager.instance.PlayRandomAppreciationVoice ();
		ParticleManager.instance.ShowParticle (this.bagEndPoint, "pinkSparkle");
		this.bag.sprite = Resources.Load<Sprite> (GameManager.instance.selectedBag.getInGameImageName());
		this.bag.SetNativeSize ();

		//Enable girds back
		for (int i = 0; i < bagGridContentObjects.transform.childCount; i++) {
			bagGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = true;
		}
	}

	void OnCrownGridClickedContinued(){
		SoundManager.instance.PlaySparkleSound ();
		SoundManager.instance.PlayRandomAppreciationVoice ();
		ParticleManager.instance.ShowParticle (this.crownEndPoint, "pinkSparkle");
		this.crown.GetComponent<Image> ().sprite = Resources.Load<Sprite> (GameManager.instance.selectedCrown.getInGameImageName());
		this.crown.GetComponent<Image> ().SetNativeSize ();
		// After SetNativeSize, the crown is scaled by 3.33 on each axis to set its displayed size
		// on the character.
		this.crown.transform.localScale = new Vector3 (3.33f, 3.33f, 3.33f);

		//Enable girds back
		for (int i = 0; i < crownGridContentObjects.transform.childCount; i++) {
			crownGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = true;
		}
	}

	void OnBraceletGridClickedContinued(){
		SoundManager.instance.PlaySparkleSound ();
		SoundManager.instance.PlayRandomAppreciationVoice ();
		ParticleManager.instance.ShowParticle (this.braceletEndPoint, "pinkSparkle");
		this.bracelet.sprite = Resources.Load<Sprite> (GameManager.instance.selectedBracelet.getInGameImageName());
		this.bracelet.GetComponent<Image> ().SetNativeSize ();

		//Enable girds back
		for (int i = 0; i < braceletGridContentObjects.transform.childCount; i++) {
			braceletGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = true;
		}
	}

	void OnShoesGridClickedContinued(){
		SoundManager.instance.PlaySparkleSound ();
		SoundManager.instance.PlayRandomAppreciationVoice ();
		ParticleManager.instance.ShowParticle (this.shoeEndPoint, "pinkSparkle");
		this.shoes.sprite = Resources.Load<Sprite> (GameManager.instance.selectedShoes.getInGameImageName());
		this.shoes.SetNativeSize ();

		//Enable girds back
		for (int i = 0; i < shoeGridContentObjects.transform.childCount; i++) {
			shoeGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = true;
		}
	}

	void CheckActivity(){
		// Sums all seven slots instead of checking each, so the button appears only when every
		// slot holds 1. Once shown, nothing here hides it again until OnNextButtonClicked.
		int counter = 0;
		for (int i = 0; i < this.tickCounter.Length; i++) {
			counter += this.tickCounter [i];
		}
		if (counter == 7) {
			this.nextButton.SetActive (true);
		}
	}

	void EnableButtons(){
		this.homeButton.SetActive(true);
		this.moreGamesButton.SetActive(true);
		this.rateUsButton.SetActive(true);
	}

	void CalculatePoints(){
		// Integer average of eight item scores, with the remainder dropped. For example, a total
		// of 610 gives 610 / 8 = 76. Hair and crown are not counted, and eye lens, eye lash and
		// ear ring are read from GameManager, although this class never sets them.
		points = (GameManager.instance.selectedBracelet.points + 
			GameManager.instance.selectedShoes.points + 
			GameManager.instance.selectedNecklace.points + 
			GameManager.instance.selectedDress.points + 
			GameManager.instance.selectedBag.points + 
			GameManager.instance.selectedEyeLens.points + 
			GameManager.instance.selectedEyeLash.points + 
			GameManager.instance.selectedEarRing.points) / 8;
	}

	void EnablePopUp(){
		// Reached as the iTween oncomplete of the frame scale in OnCameraButtonClicked. Points
		// must be computed before the fill target is derived from them.
		CalculatePoints ();
		this.pointsPopUp.SetActive (true);
		this.progressBarFillValue = this.points / 100f;
		// Both start 1 second later, so the counter and the bar begin together. FillProgressBar
		// cancels the counter when the bar reaches its target.
		InvokeRepeating ("GenerateRandomPoints", 1f, 0.02f);
		Invoke ("FillProgressBar", 1f);
	}

	/* EventHandlers
	 * Event Handlers for all the buttons
	*/
		
	public void OnMainGridButtonClicked(int id){
		//Disable all the item grids
		for (int i = 0; i < grids.transform.childCount; i++) {
			// Hides every item grid first so that only the chosen one is visible. id must be a
			// valid child index of grids, from 0 to 6.
			this.grids.transform.GetChild (i).gameObject.SetActive (false);
		}
		SoundManager.instance.PlayButtonClickSound ();
		this.grids.transform.GetChild (id).gameObject.SetActive (true);
		// Each case tweens the character to a framing point and zoom for that grid, and snaps
		// mainCharacterPoint to the same spot. Case 2 returns to the base spot at scale 1.
		switch (id) {
		case 0:
			MoveAction (character, characterPositionForDress, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			ScaleAction (character, 1.2f, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			mainCharacterPoint.GetComponent<RectTransform> ().position = characterPositionForDress.GetComponent<RectTransform> ().position;
			mainCharacterPoint.GetComponent<RectTransform>().localScale = characterPositionForDress.GetComponent<RectTransform>().localScale;
			break;
		case 1:
			MoveAction (character, characterPositionForNecklace, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			ScaleAction (character, 1.3f, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			mainCharacterPoint.GetComponent<RectTransform> ().position = characterPositionForNecklace.GetComponent<RectTransform> ().position;
			mainCharacterPoint.GetComponent<RectTransform>().localScale = characterPositionForNecklace.GetComponent<RectTransform>().localScale;
			break;
		case 2:
			MoveAction (character, characterEndPoint, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			ScaleAction (character, 1f, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			mainCharacterPoint.GetComponent<RectTransform> ().position = characterEndPoint.GetComponent<RectTransform> ().position;
			mainCharacterPoint.GetComponent<RectTransform>().localScale = characterEndPoint.GetComponent<RectTransform>().localScale;
			break;
		case 3:
			MoveAction (character, characterPositionForHair, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			ScaleAction (character, 1.3f, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			mainCharacterPoint.GetComponent<RectTransform> ().position = characterPositionForHair.GetComponent<RectTransform> ().position;
			mainCharacterPoint.GetComponent<RectTransform>().localScale = characterPositionForHair.GetComponent<RectTransform>().localScale;
			break;
		case 4:
			MoveAction (character, characterPositionForBag, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			ScaleAction (character, 1.2f, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			mainCharacterPoint.GetComponent<RectTransform> ().position = characterPositionForBag.GetComponent<RectTransform> ().position;
			mainCharacterPoint.GetComponent<RectTransform>().localScale = characterPositionForBag.GetComponent<RectTransform>().localScale;
			break;
		case 5:
			MoveAction (character, characterPositionForCrown, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			ScaleAction (character, 1.4f, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			mainCharacterPoint.GetComponent<RectTransform> ().position = characterPositionForCrown.GetComponent<RectTransform> ().position;
			mainCharacterPoint.GetComponent<RectTransform>().localScale = characterPositionForCrown.GetComponent<RectTransform>().localScale;
			break;
		case 6:
			MoveAction (character, characterPositionForBracelet, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			ScaleAction (character, 1.5f, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);
			mainCharacterPoint.GetComponent<RectTransform> ().position = characterPositionForBracelet.GetComponent<RectTransform> ().position;
			mainCharacterPoint.GetComponent<RectTransform>().localScale = characterPositionForBracelet.GetComponent<RectTransform>().localScale;
			break;
		}
	}

	/// <summary>
	/// Every grid handler follows the same order. It marks the category done, checks Next, locks
	/// that grid's buttons, records the pick in GameManager by list index id, flies the sprite, and
	/// finishes after 0.3 seconds.
	/// </summary>
	public void OnDressGridClicked(int id){
		SoundManager.instance.PlayButtonClickSound ();
		this.tickCounter [0] = 1;
		CheckActivity ();
		//Disable girds until the reaches the target
		for (int i = 0; i < dressGridContentObjects.transform.childCount; i++) {
			dressGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = false;
		}
		// id must index dressesDataList, and the entry must be a BaseItem. Otherwise the as cast
		// yields null and the next line fails when it reads the image name.
		GameManager.instance.selectedDress = GameManager.instance.dressesDataList [id] as BaseItem;
		MoveItem (this.dressEndPoint, Resources.Load<Sprite>(GameManager.instance.selectedDress.getInGameImageName()));
		Invoke ("OnDressGridClickedContinued", 0.3f);
	}

	public void OnNecklaceGridClicked(int id){
		SoundManager.instance.PlayButtonClickSound ();
		this.tickCounter [1] = 1;
		CheckActivity ();
		//Disable girds until the reaches the target
		for (int i = 0; i < necklaceGridContentObjects.transform.childCount; i++) {
			necklaceGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = false;
		}
		GameManager.instance.selectedNecklace = GameManager.instance.necklaceDataList [id] as BaseItem;
		MoveItem (this.necklaceEndPoint, Resources.Load<Sprite>(GameManager.instance.selectedNecklace.getInGameImageName()));
		Invoke ("OnNecklaceGridClickedContinued", 0.3f);
	}

	public void OnShoesGridClicked(int id){
		SoundManager.instance.PlayButtonClickSound ();
		this.tickCounter [2] = 1;
		CheckActivity ();
		//Disable girds until the reaches the target
		for (int i = 0; i < shoeGridContentObjects.transform.childCount; i++) {
			shoeGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = false;
		}
		GameManager.instance.selectedShoes = GameManager.instance.shoesDataList [id] as BaseItem;
		MoveItem (this.shoeEndPoint, Resources.Load<Sprite>(GameManager.instance.selectedShoes.getInGameImageName()));
		Invoke ("OnShoesGridClickedContinued", 0.3f);
	}

	public void OnHairGridClicked(int id){
		SoundManager.instance.PlayButtonClickSound ();
		this.tickCounter [3] = 1;
		CheckActivity ();
		//Disable girds until the reaches the target
		for (int i = 0; i < hairGridContentObjects.transform.childCount; i++) {
			hairGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = false;
		}
		GameManager.instance.selectedHair = GameManager.instance.hairDataList [id] as BaseItem;
		// Hair uses MoveHair for its smaller flight scale. The crown handler below uses MoveCrown
		// in the same way.
		MoveHair (this.hairEndPoint, Resources.Load<Sprite>(GameManager.instance.selectedHair.getInGameImageName()));
		Invoke ("OnHairGridClickedContinued", 0.3f);
	}

	public void OnBagGridClicked(int id){
		SoundManager.instance.PlayButtonClickSound ();
		this.tickCounter [4] = 1;
		CheckActivity ();
		//Disable girds until the reaches the target
		for (int i = 0; i < bagGridContentObjects.transform.childCount; i++) {
			bagGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = false;
		}
		GameManager.instance.selectedBag = GameManager.instance.bagsDataList [id] as BaseItem;
		MoveItem (this.bagEndPoint, Resources.Load<Sprite>(GameManager.instance.selectedBag.getInGameImageName()));
		Invoke ("OnBagGridClickedContinued", 0.3f);
	}

	public void OnCrownGridClicked(int id){
		SoundManager.instance.PlayButtonClickSound ();
		this.tickCounter [5] = 1;
		CheckActivity ();
		//Disable girds until the reaches the target
		for (int i = 0; i < crownGridContentObjects.transform.childCount; i++) {
			crownGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = false;
		}
		GameManager.instance.selectedCrown = GameManager.instance.crownDressUpDataList [id] as BaseItem;
		MoveCrown (this.crownEndPoint, Resources.Load<Sprite>(GameManager.instance.selectedCrown.getInGameImageName()));
		Invoke ("OnCrownGridClickedContinued", 0.3f);
	}

	public void OnBraceletGridClicked(int id){
		SoundManager.instance.PlayButtonClickSound ();
		this.tickCounter [6] = 1;
		CheckActivity ();
		//Disable girds until the reaches the target
		for (int i = 0; i < braceletGridContentObjects.transform.childCount; i++) {
			braceletGridContentObjects.transform.GetChild (i).GetComponent<Button> ().enabled = false;
		}
		GameManager.instance.selectedBracelet = GameManager.instance.braceletDataList [id] as BaseItem;
		MoveItem (this.braceletEndPoint, Resources.Load<Sprite>(GameManager.instance.selectedBracelet.getInGameImageName()));
		Invoke ("OnBraceletGridClickedContinued", 0.3f);
	}

	public void OnNextButtonClicked(){
		SoundManager.instance.PlayButtonClickSound ();
		// Hiding Next first prevents a second press from restarting the fade while it runs.
		this.nextButton.SetActive (false);
		this.whiteScreen.gameObject.SetActive (true);
		FillWhiteScreen ();
	}

	public void OnBackgroundButtonClicked(){
		SoundManager.instance.PlayButtonClickSound ();
		// Selects backgrounds 0, 1, 2, 3, 4 in turn and then wraps, so backgroundsDataList needs
		// at least five entries.
		GameManager.instance.selectedBackground = GameManager.instance.backgroundsDataList[backgroundButtonCounter] as BaseItem;
		this.changeBackground.GetComponent<Image> ().sprite = Resources.Load<Sprite>(GameManager.instance.selectedBackground.getInGameImageName());
		this.changeBackground.GetComponent<Image> ().SetNativeSize ();
		this.changeBackground.SetActive (true);
		backgroundButtonCounter++;
		// The camera button appears after the third press, so three backgrounds are seen before
		// the photo can be taken.
		if (backgroundButtonCounter == 3) {
			this.cameraButton.SetActive (true);
		}
		if (backgroundButtonCounter == 5) {
			backgroundButtonCounter = 0;
		}
	}

	public void OnCameraButtonClicked(){
		SoundManager.instance.PlayCameraClickSound ();
		this.cameraButton.SetActive (false);
		this.backgroundButton.SetActive (false);
		this.frame.SetActive (true);
		// Flashing starts almost at once, while the frame tween waits 1 second and bounces in over
		// 0.5 seconds. Its oncomplete then calls EnablePopUp.
		InvokeRepeating ("ShowFlash", 0.001f, 0.2f);
		ScaleAction (this.frame, 1f, 0.5f, iTween.EaseType.easeOutBounce, iTween.LoopType.none, 1f, "EnablePopUp");
	}

	public void OnCharacterClicked(){
		SoundManager.instance.PlaySparkleSound ();
		// Child 2 of the character is used as the particle anchor, so this depends on the
		// character's child order.
		ParticleManager.instance.ShowParticle (this.character.transform.GetChild (2).GetComponent<RectTransform>(), "pinkSparkle");
		// A negative x scale mirrors the character. The exact comparison with 1 toggles between
		// the mirrored and normal states, starting from the scale 1 set in FillWhiteScreen.
		if (this.character.transform.localScale.x == 1f) {
			this.character.transform.localScale = new Vector3 (-1f, 1f, 1f);
		} else {
			this.character.transform.localScale = Vector3.one;
		}
	}

	public void OnHomeButtonClicked(){
		SoundManager.instance.PlayButtonClickSound ();
		// Leaves this view by replacing the scene with the SELECTION scene through
		// NavigationManager.
		NavigationManager.instance.ReplaceScene (GameScene.SELECTION);//Navigate to Character Select Scene
	}

	public void OnMoreGamesButtonClicked(){
		SoundManager.instance.PlayButtonClickSound ();
		// Opens an external store page through Application.OpenURL, which leaves the app for the
		// platform's browser or store.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
}
