/*
 * Runs a spa scene in which the character's clothes and hair sprites are loaded first, then the
 * left and right buttons step through a row of grid panels, and drag and collision events from
 * tools change images, sounds and spawned drops. Most animation goes through the iTween helpers.
 * Their oncomplete callbacks and every Invoke name a method of this class by string, so renaming a
 * method quietly breaks its chain. gridCounter picks the active child of grids, and each button
 * press also resets the state of the grid being entered. maskCounter and showerMod decide when the
 * mask camera's clear flag is raised. Shared state lives on the GameManager singleton: the drop
 * counters, maskingEnabled, the contact point and selectedCharacter.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SpaView : MonoBehaviour {

	#region globalvariables

	/// <summary>
	/// Set true when the shower or tool 12 starts a drag. The next soap or brush drag then puts the
	/// masking image back to full alpha, raises the clear flag and sets this back to false.
	/// </summary>
	private bool showerMod;

	/// <summary>
	/// Index of the active child under grids. The left button only acts above 0 and the right
	/// button only below 6, so it stays within 0..6.
	/// </summary>
	private int gridCounter;
	/// <summary>
	/// Index into masks of the last brush used. Start sets it to -1, which matches no brush, so the
	/// first brush drag always raises the clear flag.
	/// </summary>
	private int maskCounter;
	//Lists for sprites
	public List<Sprite> gridToolsSprites;
	/// <summary>
	/// Sprites shown while a tool is dragged, indexed by the same id as tools. gridToolsSprites
	/// holds the resting sprite for each id and is put back on release.
	/// </summary>
	public List<Sprite> toolsSprites;
	/// <summary>
	/// Brushes use indexes 0 to 2, and index 3 is set when the left button returns to grid 2.
	/// </summary>
	public List<Sprite> masks;

	public List<Material> maskMaterials;

	//positions
	public List<RectTransform> cucumberPositions;
	//positions
	public List<BoxCollider2D> cucumberPositionColliders;
	//positions
	public List<RectTransform> strawberryPositions;
	//positions
	public List<BoxCollider2D> strawberryPositionColliders;

	//tools
	public List<GameObject> tools;

	//progressbaraction
	public RectTransform progressBarEndPoint;
	/// <summary>
	/// The progress bar slides to progressBarEndPoint before it fills and returns here once it is
	/// full.
	/// </summary>
	public RectTransform progressBarStartPoint;

	//spongeaction
	public RectTransform spongeStartPoint;
	/// <summary>
	/// A sponge moves here after its bottle touches the hair, and back to spongeStartPoint when its
	/// bottle is picked up or the grid changes.
	/// </summary>
	public RectTransform spongeEndPoint;

	//Image Objects
	public Image hair;
	/// <summary>
	/// The sponge handlers raise this image's alpha while lowering hair's by the same step,
	/// cross-fading dry hair into wet.
	/// </summary>
	public Image wetHair;
	public Image clothes;
	public Image newClothes;
	/// <summary>
	/// Its sprite is swapped per brush, and the shower lowers its alpha.
	/// </summary>
	public Image maskingImage;
	public Image progressBarFillValue;
	/// <summary>
	/// Faded in and out 0.05 at a time by ShowSweatDrops and RemoveSweatDrops, raised by the shower
	/// on grid 2, and set to zero on several grid changes.
	/// </summary>
	public Image sweatDrops;

	//Mask Camera Script
	public MaskCamera maskCameraScript;

	//GameObjects
	public GameObject grids;
	public GameObject nextButton;
	public GameObject hairTowel;
	public GameObject progressBar;
	public GameObject extraEyeBrows;
	public GameObject circles;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject maskCamera;
	public GameObject foamDrops;
	/// <summary>
	/// Parent of the shampoo drops spawned by the sponge. Their colliders follow the shampoo
	/// bottle's drag, and they are destroyed when grid 1 is entered.
	/// </summary>
	public GameObject shampooDropsParent;
	public GameObject conditionerDropsParent;
	/// <summary>
	/// One instance is created for each sponge contact call, up to the drop limit.
	/// </summary>
	public GameObject shampooDropPrefab;
	public GameObject conditionerDropPrefab;
	public GameObject spongeShampoo;
	public GameObject spongeConditioner;
	/// <summary>
	/// Scaled up to 1 shortly after the view loads and down to 0 by the cross button.
	/// </summary>
	public GameObject clothesPopUp;



	#endregion

	/// <summary>
	/// Uses GameManager.selectedCharacter as a scratch slot. It is filled in turn from the clothes,
	/// hair and wet-hair lists at chosenCharacter, and each time a sprite is loaded from Resources
	/// by the item's in-game image name. When Awake ends, it holds the wet-hair item. SetNativeSize
	/// resizes each Image to its sprite's pixel size. Because this runs in Awake, the sprites are
	/// in place before Start.
	/// </summary>
	void Awake()
	{
		GameManager.instance.selectedCharacter=GameManager.instance.characterClothesDataList[GameManager.instance.chosenCharacter] as BaseItem;
		clothes.sprite = Resources.Load<Sprite>(GameManager.instance.selectedCharacter.getInGameImageName());
		clothes.SetNativeSize();

		GameManager.instance.selectedCharacter=GameManager.instance.characterHairDataList[GameManager.instance.chosenCharacter] as BaseItem;
		hair.sprite = Resources.Load<Sprite>(GameManager.instance.selectedCharacter.getInGameImageName());
		hair.SetNativeSize();

		GameManager.instance.selectedCharacter=GameManager.instance.characterWetHairDataList[GameManager.instance.chosenCharacter] as BaseItem;
		wetHair.sprite = Resources.Load<Sprite>(GameManager.instance.selectedCharacter.getInGameImageName());
		wetHair.SetNativeSize();
	}

	// Use this for initialization
	void Start () {
		
		// Records the active scene name on the shared GameManager.
		GameManager.instance.currentScene="Spa";

		gridCounter = 0;
		maskCounter = -1;
		// Both sponge counters start at 0 on each visit, so each sponge can spawn up to 250 drops.
		GameManager.instance.shampooDropLimit = 0;
		GameManager.instance.conditionerDropLimit = 0;
		showerMod = false;
		// Both calls are delayed by name: the popup scales in after 0.1 s and the ad after 0.2 s.
		Invoke ("SetViewContents", 0.1f);
		Invoke ("ShowAd", 0.2f);
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Stops the sounds and the looped shower, steamer and rubbing audio that tool drags start, so
	/// none of them keeps playing after the scene goes away.
	/// </summary>
	void OnDisable(){
		SoundManager.instance.StopSceneSounds ();
		SoundManager.instance.PlayShowerLoop (false);
		SoundManager.instance.PlaySteamerLoop (false);
		SoundManager.instance.PlayRubbingLoop (false);
	}

	#region viewcontentfunctions

	//called when the view is loaded
	void ShowAd(){
		// Asks the ad helper singleton to show an interstitial for the "Main" placement.
		ShowCharboostMethods.instance.showCharboostInterstitial ("Main");
	}

	void SetViewContents()
	{
		// Grows the clothes popup to full size over 0.25 s after a 0.1 s delay, linearly and
		// without looping.
		ScaleAction(clothesPopUp, 1.0f, 0.25f, iTween.EaseType.linear, iTween.LoopType.none, 0.1f);
	}
	#endregion

	#region itween functions

	//reusable itween move function
	void MoveAction(GameObject obj, RectTransform location, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
	{
		// Builds the iTween argument table. x and y come from the target's world position, and z
		// is not set. After delay plus time, iTween calls onCompleteFunction on this gameObject
		// and passes parameter.
		Hashtable moveHashTable = new Hashtable();
		moveHashTable.Add ("x", location.position.x);
		moveHashTable.Add ("y", location.position.y);
		moveHashTable.Add ("time", time);
		moveHashTable.Add ("easetype", actionType);
		moveHashTable.Add ("looptype", loopType);
		moveHashTable.Add ("delay", delayTime);
		moveHashTable.Add ("oncomplete", onCompleteFunction);
		moveHashTable.Add ("oncompletetarget", this.gameObject);
		moveHashTable.Add ("oncompleteparams", parameter);
		iTween.MoveTo (obj, moveHashTable);
	}

	//reusable itween move vertical function
	void MoveActionVertical(GameObject obj, RectTransform location, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
	{
		// Same as MoveAction, but only y is set, so the object keeps its x and slides straight up
		// or down.
		Hashtable moveHashTable = new Hashtable();
		moveHashTable.Add ("y", location.position.y);
		moveHashTable.Add ("time", time);
		moveHashTable.Add ("easetype", actionType);
		moveHashTable.Add ("looptype", loopType);
		moveHashTable.Add ("delay", delayTime);
		moveHashTable.Add ("oncomplete", onCompleteFunction);
		moveHashTable.Add ("oncompletetarget", this.gameObject);
		moveHashTable.Add ("oncompleteparams", parameter);
		iTween.MoveTo (obj, moveHashTable);
	}

	//reusable rotate function
	void RotateAction(GameObject obj, float amount, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " ", int parameter = 0)
	{
		Hashtable rotateHashTable = new Hashtable();
		rotateHashTable.Add ("z", amount);
		rotateHashTable.Add ("time", time);
		rotateHashTable.Add ("easetype", actionType); 
		rotateHashTable.Add ("looptype", loopType);
		rotateHashTable.Add ("delay", delayTime);
		rotateHashTable.Add ("oncomplete", onCompleteFunction);
		rotateHashTable.Add ("oncompletetarget", this.gameObject);
		rotateHashTable.Add ("oncompleteparams", parameter);
		iTween.RotateTo (obj, rotateHashTable);
	}

	//reusable itween scale function
	void ScaleAction(GameObject obj, float amount, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " ", int parameter = 0)
	{
		// The same amount is used on all three axes, so 0 hides the object and 1 shows it at full
		// size.
		Hashtable scaleHashTable = new Hashtable();
		scaleHashTable.Add ("scale", new Vector3 (amount, amount, amount));
		scaleHashTable.Add ("time", time);
		scaleHashTable.Add ("easetype", actionType); 
		scaleHashTable.Add ("looptype", loopType);
		scaleHashTable.Add ("delay", delayTime);
		scaleHashTable.Add ("oncomplete", onCompleteFunction);
		scaleHashTable.Add ("oncompletetarget", this.gameObject);
		scaleHashTable.Add ("oncompleteparams", parameter);
		iTween.ScaleTo (obj, scaleHashTable);
	}

	#endregion

	#region ProgressBarActionFunctions

	/// <summary>
	/// Turns off the left and right buttons so the grid can't change while the bar runs. After 0.25
	/// s the bar slides to its end point over 0.25 s, and then FillProgressBar is called.
	/// </summary>
	void MoveProgressBar()
	{
		leftButton.GetComponent<Button> ().enabled = false;
		rightButton.GetComponent<Button> ().enabled = false;
		MoveAction (progressBar, progressBarEndPoint, 0.25f, iTween.EaseType.easeOutBack, iTween.LoopType.none, 0.25f, "FillProgressBar",0);
	}

	/// <summary>
	/// The same sequence as MoveProgressBar, ending in FillProgressBarStrawberry.
	/// </summary>
	void MoveProgressBarStrawberry()
	{
		leftButton.GetComponent<Button> ().enabled = false;
		rightButton.GetComponent<Button> ().enabled = false;
		MoveAction (progressBar, progressBarEndPoint, 0.25f, iTween.EaseType.easeOutBack, iTween.LoopType.none, 0.25f, "FillProgressBarStrawberry",0);
	}

	/// <summary>
	/// Repeats itself every 0.1 s, adding 0.05 each time. Starting from 0 it takes about 20 ticks,
	/// roughly 2 s, to reach full. Once full, the two cucumber halves (children 0 and 1 of
	/// tools[10]) drop to cucumber positions 2 and 3, and the bar slides back.
	/// </summary>
	void FillProgressBar()
	{
		if (progressBarFillValue.fillAmount < 1.0f) {
			progressBarFillValue.fillAmount += 0.05f;
			Invoke ("FillProgressBar", 0.1f);
		} else {
			MoveActionVertical (tools [10].transform.GetChild (0).gameObject, cucumberPositions [2], 0.8f, iTween.EaseType.easeInBack, iTween.LoopType.none);
			// Only this second move carries a callback, so ResetProgressBar runs once, when the
			// second half lands.
			MoveActionVertical (tools [10].transform.GetChild (1).gameObject, cucumberPositions [3], 0.8f, iTween.EaseType.easeInBack, iTween.LoopType.none, 0, "ResetProgressBar");
			MoveAction (progressBar, progressBarStartPoint, 0.5f, iTween.EaseType.easeInBack, iTween.LoopType.none);
		}
	}

	/// <summary>
	/// Strawberry version of FillProgressBar, using tools[11], strawberryPositions and
	/// ResetProgressBarStrawberry.
	/// </summary>
	void FillProgressBarStrawberry()
	{
		if (progressBarFillValue.fillAmount < 1.0f) {
			progressBarFillValue.fillAmount += 0.05f;
			Invoke ("FillProgressBarStrawberry", 0.1f);
		} else {
			MoveActionVertical (tools [11].transform.GetChild (0).gameObject, strawberryPositions [2], 0.8f, iTween.EaseType.easeInBack, iTween.LoopType.none);
			MoveActionVertical (tools [11].transform.GetChild (1).gameObject, strawberryPositions [3], 0.8f, iTween.EaseType.easeInBack, iTween.LoopType.none, 0, "ResetProgressBarStrawberry");
			MoveAction (progressBar, progressBarStartPoint, 0.5f, iTween.EaseType.easeInBack, iTween.LoopType.none);
		}
	}

	/// <summary>
	/// Turns the buttons back on, empties the bar and snaps the cucumber halves back to positions 0
	/// and 1. ApplicatorListener is turned back on for both cucumber and strawberry halves, because
	/// the collision handlers turned the other pair off. The strawberry halves are not moved.
	/// </summary>
	void ResetProgressBar()
	{
		leftButton.GetComponent<Button> ().enabled = true;
		rightButton.GetComponent<Button> ().enabled = true;
		progressBarFillValue.fillAmount = 0.0f;

		tools [10].transform.GetChild (0).transform.position = cucumberPositions [0].transform.position;
		tools [10].transform.GetChild (1).transform.position = cucumberPositions [1].transform.position;

		tools [10].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = true;
		tools [10].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = true;

		tools [11].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = true;
		tools [11].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = true;

		cucumberPositionColliders [0].enabled = true;
		cucumberPositionColliders [1].enabled = true;
	}

	/// <summary>
	/// Mirror of ResetProgressBar. It moves only the strawberry halves and turns on only the
	/// strawberry colliders, but turns the listeners back on for both fruits.
	/// </summary>
	void ResetProgressBarStrawberry()
	{
		leftButton.GetComponent<Button> ().enabled = true;
		rightButton.GetComponent<Button> ().enabled = true;
		progressBarFillValue.fillAmount = 0.0f;


	
		tools [11].transform.GetChild (0).transform.position = strawberryPositions [0].transform.position;
		tools [11].transform.GetChild (1).transform.position = strawberryPositions [1].transform.position;

		tools [11].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = true;
		tools [11].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = true;

		tools [10].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = true;
		tools [10].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = true;

		strawberryPositionColliders [0].enabled = true;
		strawberryPositionColliders [1].enabled = true;
	}

	#endregion

	#region ItemMethods

	//for the plucker sprite to bounce back
	void ResetPluckerSprite()
	{
		// Puts the resting sprite back 0.15 s after OnEnterCollisionOfPlucker swapped it.
		tools[15].GetComponent<Image>().sprite = gridToolsSprites[15];
	}

	//for burning cream to fading away jelly
	void RemoveLeftCreamDrop()
	{
		// Repeats every 0.1 s, taking 0.05 alpha from circle 0 and from its child. The loop checks
		// the child's alpha, so from 1 it runs about 20 ticks. At the end the child collapses to
		// zero scale and gets its alpha back to 1, ready for the next cream scale-in, and the
		// circle's collider is turned on again. The circle's own alpha is not restored.
		if (circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color.a > 0) {
			circles.transform.GetChild (0).GetComponent<Image> ().color = new Color (circles.transform.GetChild (0).GetComponent<Image> ().color.r,
				circles.transform.GetChild (0).GetComponent<Image> ().color.g,
				circles.transform.GetChild (0).GetComponent<Image> ().color.b,
				circles.transform.GetChild (0).GetComponent<Image> ().color.a - 0.05f);
		
			circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color = new Color (circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color.r,
				circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color.g,
				circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color.b,
				circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color.a - 0.05f);
				
			Invoke("RemoveLeftCreamDrop", 0.1f);

		} else {
			circles.transform.GetChild (0).GetChild (0).localScale = Vector3.zero;
			circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color = new Color (circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color.r,
				circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color.g,
				circles.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color.b,
				1.0f);
			circles.transform.GetChild (0).GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	//for burning cream to fading away jelly
	void RemoveRightCreamDrop()
	{
		// Same fade as RemoveLeftCreamDrop, for circle 1 and its child.
		if (circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color.a > 0) {
			circles.transform.GetChild (1).GetComponent<Image> ().color = new Color (circles.transform.GetChild (1).GetComponent<Image> ().color.r,
				circles.transform.GetChild (1).GetComponent<Image> ().color.g,
				circles.transform.GetChild (1).GetComponent<Image> ().color.b,
				circles.transform.GetChild (1).GetComponent<Image> ().color.a - 0.05f);

			circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color = new Color (circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color.r,
				circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color.g,
				circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color.b,
				circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color.a - 0.05f);

			Invoke("RemoveRightCreamDrop", 0.1f);

		} else {
			circles.transform.GetChild (1).GetChild (0).localScale = Vector3.zero;
			circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color = new Color (circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color.r,
				circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color.g,
				circles.transform.GetChild (1).GetChild (0).GetComponent<Image> ().color.b,
				1.0f);
			circles.transform.GetChild (1).GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	/// <summary>
	/// Used as the iTween oncomplete target once the shampoo sponge arrives, so the sponge only
	/// responds after its move ends.
	/// </summary>
	void EnableShampooSpongeApplicator (){
		spongeShampoo.GetComponent<ApplicatorListener> ().enabled = true;
	}

	void EnableConditionerSpongeApplicator (){
		spongeConditioner.GetComponent<ApplicatorListener> ().enabled = true;
	}

	#endregion

	#region OnClickHandlers

	/// <summary>
	/// id indexes spaViewClothesDataList. The chosen sprite goes onto newClothes and the original
	/// clothes image is hidden, and selectedCharacter is left pointing at the chosen item.
	/// </summary>
	public void OnClothesClicked(int id){
		SoundManager.instance.PlayButtonClickSound ();
		GameManager.instance.selectedCharacter=GameManager.instance.spaViewClothesDataList [id] as BaseItem;
		newClothes.sprite = Resources.Load<Sprite>(GameManager.instance.selectedCharacter.getInGameImageName());
		newClothes.SetNativeSize();
		clothes.gameObject.SetActive(false);
	}

	public void OnCrossButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound ();
		// The close button and every button in the first child's first container are turned off,
		// so nothing can be pressed during the 0.2 s shrink.
		clothesPopUp.transform.GetChild (0).GetChild (1).GetComponent<Button> ().enabled = false;
		for (int i = 0; i < clothesPopUp.transform.GetChild (0).GetChild (0).childCount; i++) {
			clothesPopUp.transform.GetChild (0).GetChild (0).GetChild (i).GetComponent<Button> ().enabled = false;
		}
		ScaleAction (clothesPopUp, 0.0f, 0.2f, iTween.EaseType.linear, iTween.LoopType.none);

	}

	/// <summary>
	/// Does nothing at grid 0. Otherwise it hides the current grid and, with a pre-decrement, shows
	/// the previous one, then undoes changes linked to the grid now shown. For example, going from
	/// 3 to 2 sets mask sprite 3, reloads the dry hair at full alpha and hides the towel.
	/// </summary>
	public void OnLeftButtonClicked()
	{
		if (gridCounter > 0) {
			SoundManager.instance.PlayButtonClickSound ();
			grids.transform.GetChild (gridCounter).gameObject.SetActive (false);
			grids.transform.GetChild (--gridCounter).gameObject.SetActive (true);

			// Entering grid 0 clears the conditioner in the same way the right button does when it
			// enters grid 2.
			if (gridCounter == 0) { 
				GameManager.instance.conditionerDropLimit = 0;
				foamDrops.transform.GetChild (1).localScale = Vector3.zero;
				MoveAction (spongeConditioner, spongeStartPoint, 0.2f, iTween.EaseType.easeInBack, iTween.LoopType.none);
				// Destroy takes effect at the end of the frame, so childCount and the child
				// indexes stay valid for the whole loop and every drop is removed.
				for (int i = 0; i < conditionerDropsParent.transform.childCount; i++) {
					Destroy(conditionerDropsParent.transform.GetChild (i).gameObject);
				}
			}
			if (gridCounter == 1) {
				sweatDrops.color = new Color (sweatDrops.color.r, sweatDrops.color.g, sweatDrops.color.b, 0.0f);
				maskCameraScript.shouldClearRender = true;
			} else if (gridCounter == 2) {
				maskingImage.sprite = masks [3];
				// Reverses what the right button did when it entered grid 3. That step hid the
				// hair and showed the towel, so here the dry-hair sprite is reloaded at alpha 1
				// and the towel is hidden.
				GameManager.instance.selectedCharacter=GameManager.instance.characterHairDataList[GameManager.instance.chosenCharacter] as BaseItem;
				hair.sprite = Resources.Load<Sprite>(GameManager.instance.selectedCharacter.getInGameImageName());
				hair.SetNativeSize();
				hair.color = new Color (hair.color.r, hair.color.g, hair.color.b, 1.0f);
				hairTowel.SetActive(false);
				maskCameraScript.shouldClearRender = true;
			} else if (gridCounter == 3) {
				// Coming back from grid 4 puts both fruit pairs back at their start positions and
				// turns their listeners and colliders on again, the same reset the right button
				// does when it enters grid 5.
				tools [10].transform.GetChild (0).transform.position = cucumberPositions [0].transform.position;
				tools [10].transform.GetChild (1).transform.position = cucumberPositions [1].transform.position;
				tools [10].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = true;
				tools [10].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = true;
				cucumberPositionColliders [0].enabled = true;
				cucumberPositionColliders [1].enabled = true;
				tools [11].transform.GetChild (0).transform.position = strawberryPositions [0].transform.position;
				tools [11].transform.GetChild (1).transform.position = strawberryPositions [1].transform.position;
				tools [11].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = true;
				tools [11].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = true;
				strawberryPositionColliders [0].enabled = true;
				strawberryPositionColliders [1].enabled = true;
			} else if (gridCounter == 5) {
				// Going from 6 back to 5 hides the sweat drops.
				sweatDrops.color = new Color (sweatDrops.color.r, sweatDrops.color.g, sweatDrops.color.b, 0.0f);
			}

		}
	}

	public void OnRightButtonClicked()
	{
		// The cap at 6 means grids needs at least seven children. A pre-increment shows the next
		// one.
		if (gridCounter < 6) {
			SoundManager.instance.PlayButtonClickSound ();
			grids.transform.GetChild (gridCounter).gameObject.SetActive (false);
			grids.transform.GetChild (++gridCounter).gameObject.SetActive (true);		

			// Entering grid 1 clears the shampoo: the counter goes back to 0, foam child 0
			// collapses, the sponge returns and all spawned drops are destroyed.
			if (gridCounter == 1) { 
				GameManager.instance.shampooDropLimit = 0;
				foamDrops.transform.GetChild (0).localScale = Vector3.zero;
				MoveAction (spongeShampoo, spongeStartPoint, 0.2f, iTween.EaseType.easeInBack, iTween.LoopType.none);
				for (int i = 0; i < shampooDropsParent.transform.childCount; i++) {
					Destroy(shampooDropsParent.transform.GetChild (i).gameObject);
				}
			}
			// This is a separate if, not an else-if of the grid 1 check. Entering grid 2 clears
			// the conditioner in the same way.
			if (gridCounter == 2) { 
				GameManager.instance.conditionerDropLimit = 0;
				foamDrops.transform.GetChild (1).localScale = Vector3.zero;
				MoveAction (spongeConditioner, spongeStartPoint, 0.2f, iTween.EaseType.easeInBack, iTween.LoopType.none);
				for (int i = 0; i < conditionerDropsParent.transform.childCount; i++) {
					Destroy(conditionerDropsParent.transform.GetChild (i).gameObject);
				}
			} else if (gridCounter == 3) {
				// Sets the wet and dry hair alpha to zero and shows the towel, raises the clear
				// flag and hides the sweat drops.
				wetHair.color = new Color(wetHair.color.r, wetHair.color.g, wetHair.color.b, 0.0f);
				hair.color = new Color(hair.color.r, hair.color.g, hair.color.b, 0.0f);
				hairTowel.SetActive (true);
				maskCameraScript.shouldClearRender = true;
				sweatDrops.color = new Color (sweatDrops.color.r, sweatDrops.color.g, sweatDrops.color.b, 0.0f);
			} else if (gridCounter == 5) {
				maskCameraScript.shouldClearRender = true;
				tools [10].transform.GetChild (0).transform.position = cucumberPositions [0].transform.position;
				tools [10].transform.GetChild (1).transform.position = cucumberPositions [1].transform.position;
				tools [10].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = true;
				tools [10].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = true;
				cucumberPositionColliders [0].enabled = true;
				cucumberPositionColliders [1].enabled = true;
				tools [11].transform.GetChild (0).transform.position = strawberryPositions [0].transform.position;
				tools [11].transform.GetChild (1).transform.position = strawberryPositions [1].transform.position;
				tools [11].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = true;
				tools [11].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = true;
				strawberryPositionColliders [0].enabled = true;
				strawberryPositionColliders [1].enabled = true;

			} else if (gridCounter == 6) {
				// The next button appears only when the last grid is reached.
				nextButton.SetActive (true);
			}

		}
	}

	public void OnNextButtonClicked()
	{
		// Changes scene to MAKEUP. OnDisable then stops the looped sounds.
		SoundManager.instance.PlayButtonClickSound ();
		nextButton.SetActive (false);
		NavigationManager.instance.ReplaceScene (GameScene.MAKEUP);
	}

	#endregion

	#region OnDragAndDropHandlers

	//used in soap to check if the user has the mouse button down
	public void OnBeginDragOfSoap()
	{
		// If the shower was used since the last soap or brush drag, the masking image is put back
		// to full alpha and the clear flag is raised. maskingEnabled stays true until
		// OnEndDragOfBrushesAndSoap. Soap keeps whatever mask sprite is already set.
		if (showerMod) {
			maskCameraScript.shouldClearRender = true;
			maskingImage.color = new Color (maskingImage.color.r, maskingImage.color.g, maskingImage.color.b, 1.0f);
			showerMod = false;
		}
		GameManager.instance.maskingEnabled = true;
	}

	//used in brushes to check if the user has the mouse button down (for green brush)
	public void OnBeginDragOfGreenBrush()
	{
		if (showerMod) {
			maskCameraScript.shouldClearRender = true;
			maskingImage.color = new Color (maskingImage.color.r, maskingImage.color.g, maskingImage.color.b, 1.0f);
			showerMod = false;
		}
		GameManager.instance.maskingEnabled = true;
		// The clear flag is raised only when the brush changes. For example, green then orange
		// moves maskCounter from 0 to 1 and raises it, but orange again does not.
		if (maskCounter != 0) {
			maskCameraScript.shouldClearRender = true;
			maskCounter = 0;
		}
		maskingImage.sprite = masks [0];
	}

	//used in brushes to check if the user has the mouse button down (for orange brush)
	public void OnBeginDragOfOrangeBrush()
	{
		if (showerMod) {
			maskCameraScript.shouldClearRender = true;
			maskingImage.color = new Color (maskingImage.color.r, maskingImage.color.g, maskingImage.color.b, 1.0f);
			showerMod = false;
		}
		GameManager.instance.maskingEnabled = true;
		// Same rule as the green brush, for mask index 1.
		if (maskCounter != 1) {
			maskCameraScript.shouldClearRender = true;
			maskCounter = 1;
		}
		maskingImage.sprite = masks [1];
	}


	//used in brushes to check if the user has the mouse button down (for pink brush)
	public void OnBeginDragOfPinkBrush()
	{
		if (showerMod) {
			maskCameraScript.shouldClearRender = true;
			maskingImage.color = new Color (maskingImage.color.r, maskingImage.color.g, maskingImage.color.b, 1.0f);
			showerMod = false;
		}
		GameManager.instance.maskingEnabled = true;
		// Same rule as the green brush, for mask index 2.
		if (maskCounter != 2) {
			maskCameraScript.shouldClearRender = true;
			maskCounter = 2;
		}
		maskingImage.sprite = masks [2];
	}

	//used in brushes to check if the user has made the mouse button up
	public void OnEndDragOfBrushesAndSoap()
	{
		// Ends the masking that the soap and brush begin-drag handlers turned on.
		GameManager.instance.maskingEnabled = false;
	}

	#endregion

	#region CollisionHandlers

	//called when the cucumber and strawberry collide with each other
	public void OnCollisionOfCucumber()
	{
		// Locks the strawberry halves by turning off their listeners. The bar starts only when
		// both cucumber halves already have their listener turned off. Otherwise this call only
		// plays the sound and locks the strawberries.
		SoundManager.instance.PlayPopUpSound ();
		tools[11].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = false;
		tools[11].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = false;
		if (!tools [10].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled && !tools [10].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled) {
			MoveProgressBar ();
		}
	}

	//called when the cucumber and strawberry collide with each other
	public void OnCollisionOfStrawberry()
	{
		// Mirror of OnCollisionOfCucumber: locks the cucumber halves and starts the strawberry bar
		// once both strawberry listeners are off.
		SoundManager.instance.PlayPopUpSound ();
		tools[10].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled = false;
		tools[10].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled = false;
		if (!tools [11].transform.GetChild (0).GetComponent<ApplicatorListener> ().enabled && !tools [11].transform.GetChild (1).GetComponent<ApplicatorListener> ().enabled) {
			MoveProgressBarStrawberry ();
		}
	}

	//collision of plucker with the hair
	public void OnEnterCollisionOfPlucker()
	{
		// Shows the drag sprite of the plucker for 0.15 s, then ResetPluckerSprite brings back the
		// resting sprite.
		tools [15].GetComponent<Image> ().sprite = toolsSprites [15];
		Invoke ("ResetPluckerSprite", 0.15f);
	}

	//show sweat drops
	public void ShowSweatDrops()
	{
		// Adds 0.05 alpha every 0.1 s until it reaches 1, about 20 ticks when starting from 0.
		if (sweatDrops.color.a < 1.0f) {
			sweatDrops.color = new Color (sweatDrops.color.r, sweatDrops.color.g, sweatDrops.color.b, sweatDrops.color.a + 0.05f);
			Invoke ("ShowSweatDrops", 0.1f);
		}
	}

	//remove sweat drops after completion of masking
	public void RemoveSweatDrops()
	{
		// Removes 0.05 alpha every 0.1 s until it reaches 0.
		if (sweatDrops.color.a > 0.0f) {
			sweatDrops.color = new Color (sweatDrops.color.r, sweatDrops.color.g, sweatDrops.color.b, sweatDrops.color.a - 0.05f);
			Invoke ("RemoveSweatDrops", 0.1f);
		}
	}

	//collision of cream with the left circle
	public void OnCollisionOfCreamWithLeftCircle()
	{
		SoundManager.instance.PlayCreamSound ();
		// The cream drop grows to full size over 0.5 s, then RemoveLeftCreamDrop fades it out.
		ScaleAction (circles.transform.GetChild (0).GetChild (0).gameObject, 1.0f, 0.5f, iTween.EaseType.linear, iTween.LoopType.none, 0, "RemoveLeftCreamDrop");
	}

	//collision of cream with the right circle
	public void OnCollisionOfCreamWithRightCircle()
	{
		SoundManager.instance.PlayCreamSound ();
		// Same as the left circle, using child 1 and RemoveRightCreamDrop.
		ScaleAction (circles.transform.GetChild (1).GetChild (0).gameObject, 1.0f, 0.5f, iTween.EaseType.linear, iTween.LoopType.none, 0, "RemoveRightCreamDrop");
	}

	#endregion

	#region ItemHandlers

	//to enlarge the tool when selected
	public void OnBeginDragOfTools(int id)
	{
		// id indexes tools and toolsSprites together. The tool first shows its drag sprite at
		// native size, then each case sets its scale, extra child and looped sound. Ids 0, 2 and
		// 13, and any id with no case, only get the sprite swap.
		tools [id].GetComponent<Image> ().sprite = toolsSprites [id];
		tools [id].GetComponent<Image> ().SetNativeSize ();
		switch (id) {
		//id 0 is of alcohol. not being used
		case 0:
			break;
		//id 1 is of shampoo bottle
		case 1:
			// Turns on the existing shampoo drop colliders and the bottle's own collider, shows
			// child 0 and sends the shampoo sponge back to its start point.
			for (int i = 0; i < shampooDropsParent.transform.childCount; i++) {
				shampooDropsParent.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = true;
			}
			SoundManager.instance.PlayShowerLoop (true);
			tools[id].GetComponent<BoxCollider2D>().enabled = true;
			tools[id].transform.localScale = Vector3.one;
			tools[id].transform.GetChild (0).gameObject.SetActive (true);
			MoveAction (spongeShampoo, spongeStartPoint, 0.2f, iTween.EaseType.easeInBack, iTween.LoopType.none);
			break;
		//id 3 is of conditioner bottle
		case 3:
			for (int i = 0; i < conditionerDropsParent.transform.childCount; i++) {
				conditionerDropsParent.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = true;
			}
			SoundManager.instance.PlayShowerLoop (true);
			tools[id].GetComponent<BoxCollider2D>().enabled = true;
			tools[id].transform.localScale = Vector3.one;
			tools[id].transform.GetChild (0).gameObject.SetActive (true);
			MoveAction (spongeConditioner, spongeStartPoint, 0.2f, iTween.EaseType.easeInBack, iTween.LoopType.none);
			break;
		//id 6 is of shower
		//id 12 is of shampoo
		case 6:
		case 12:
			SoundManager.instance.PlayShowerLoop (true);
			// Marks that the shower was used, so the next soap or brush drag restores the mask.
			showerMod = true;
			tools [id].transform.localScale = Vector3.one;
			tools [id].transform.GetChild (0).gameObject.SetActive (true);
			break;
		//id 2 is of powder brush
		case 2:
			break;
		//id 4 is of sponge. not in use
		//id 16 is of cucumber eye mask
		case 4:
		case 16:
			SoundManager.instance.PlayRubbingLoop (true);
			tools [id].transform.localScale = Vector3.one;
			break;
		//id 13 is of tweezers. not in use
		case 13:
			break;
		//id 14 is of mirror
		case 14:
			// The mirror grows past full size while held and goes back to 1 on release.
			tools [id].transform.localScale = new Vector3 (1.15f, 1.15f, 1.15f);
			break;
		//id 15 is of plucker
		case 15:
			tools [id].transform.localScale = Vector3.one;
			break;
		//id 17 is of steamer
		case 17:
			SoundManager.instance.PlaySteamerLoop (true);
			tools [id].transform.GetChild (0).gameObject.SetActive (true);
			// The steamer is held at 0.6 and shrinks to 0.4 on release.
			tools [id].transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
			break;
		}
	}

	//to reset the tool when released
	public void OnEndDragOfTools(int id)
	{
		// Undoes OnBeginDragOfTools for the same id: puts back the resting sprite, the resting
		// scale and the hidden child, and stops the loops that were started. showerMod is not
		// reset here and stays set until the next soap or brush drag.
		tools [id].GetComponent<Image> ().sprite = gridToolsSprites [id];
		tools [id].GetComponent<Image> ().SetNativeSize ();
		switch (id) {
		//id 0 is of alcohol. not being used
		case 0:
			break;
		//id 1 is of shampoo bottle
		case 1:
			for (int i = 0; i < shampooDropsParent.transform.childCount; i++) {
				shampooDropsParent.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = false;
			}
			SoundManager.instance.PlayShowerLoop (false);
			tools[id].GetComponent<BoxCollider2D>().enabled = false;
			tools[id].transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
			tools[id].transform.GetChild (0).gameObject.SetActive (false);
			break;
		//id 3 is of conditioner bottle
		case 3:
			for (int i = 0; i < conditionerDropsParent.transform.childCount; i++) {
				conditionerDropsParent.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = false;
			}
			SoundManager.instance.PlayShowerLoop (false);
			tools[id].GetComponent<BoxCollider2D>().enabled = false;
			tools[id].transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
			tools[id].transform.GetChild (0).gameObject.SetActive (false);
			break;
		//id 6 is of shower
		//id 12 is of shampoo
		case 6:
		case 12:
			SoundManager.instance.PlayShowerLoop (false);
			tools [id].transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f);
			tools [id].transform.GetChild (0).gameObject.SetActive (false);
			break;
		//id 2 is of powder brush
		case 2:
			break;
		//id 4 is of sponge. not in use
		//id 16 is of cucumber eye mask
		case 4:
		case 16:
			SoundManager.instance.PlayRubbingLoop (false);
			tools [id].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
			break;
		//id 13 is of tweezers. not being used
		case 13:
			break;
		//id 14 is of mirror
		case 14:
			tools [id].transform.localScale = Vector3.one;
			break;
		//id 15 is of plucker
		case 15:
			tools [id].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
			break;
		//id 17 is of steamer
		case 17:
			SoundManager.instance.PlaySteamerLoop (false);
			tools [id].transform.GetChild (0).gameObject.SetActive (false);
			tools [id].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
			break;
		}
	}

	//while the pointer of shower is on hair
	public void OnStayCollisionOfShower()
	{
		// Each call takes 0.01 alpha from the masking image, but only while the result stays above
		// 0, so it stops near zero. For example, 0.015 becomes 0.005, and the next call is
		// skipped.
		if (maskingImage.color.a - 0.01f > 0) {
			maskingImage.color = new Color (maskingImage.color.r, maskingImage.color.g, maskingImage.color.b, maskingImage.color.a - 0.01f);
			// Sweat builds only when the mask sprite's name is "soap-mask" and grid 2 is active.
			if (maskingImage.sprite.name == "soap-mask" && grids.transform.GetChild (2).gameObject.activeSelf) {
				sweatDrops.color = new Color (sweatDrops.color.r, sweatDrops.color.g, sweatDrops.color.b, sweatDrops.color.a + 0.01f);
			}
		}
	}

	//collision of shampoo bottle with the hair
	public void OnEnterCollisionOfShampooBottle()
	{
		SoundManager.instance.PlayShampooSound ();
		ScaleAction (foamDrops.transform.GetChild (0).gameObject, 0.7f, 0.5f, iTween.EaseType.linear, iTween.LoopType.none);
		// Foam child 0 grows to 0.7 over 0.5 s. The sponge waits 0.5 s, moves for 0.5 s and only
		// then gets its applicator turned on, so it becomes usable about 1 s after contact.
		MoveAction (spongeShampoo, spongeEndPoint, 0.5f, iTween.EaseType.easeOutBack, iTween.LoopType.none, 0.5f, "EnableShampooSpongeApplicator");
	}

	//collision of conditioner bottle with the hair
	public void OnEnterCollisionOfConditionerBottle()
	{
		SoundManager.instance.PlayShampooSound ();
		ScaleAction (foamDrops.transform.GetChild (1).gameObject, 0.7f, 0.5f, iTween.EaseType.linear, iTween.LoopType.none);
		// Same as the shampoo bottle, using foam child 1 and the conditioner sponge.
		MoveAction (spongeConditioner, spongeEndPoint, 0.5f, iTween.EaseType.easeOutBack, iTween.LoopType.none, 0.5f, "EnableConditionerSpongeApplicator");
	}

	//while the pointer of shampoo sponge is on hair
	public void OnStayCollisionOfSpongeShampoo()
	{
		// Each call moves wetHair 0.02 up and hair 0.02 down while wetHair is below 1, so a full
		// cross-fade takes 50 calls. One drop is spawned per call until 250 exist.
		if(GameManager.instance.shampooDropLimit<250){
			if (wetHair.color.a < 1.0f)
			{
				wetHair.color = new Color(wetHair.color.r, wetHair.color.g, wetHair.color.b, wetHair.color.a + 0.02f);
				hair.color = new Color(hair.color.r, hair.color.g, hair.color.b, hair.color.a - 0.02f);
			}
			Vector3 worldPosition = GameManager.instance.contact.point;
			// The contact point is converted into this object's local space and passed as the
			// spawn position. SetParent with false then keeps that value as the drop's local
			// position under shampooDropsParent.
			Vector3 localPosition = transform.InverseTransformPoint(worldPosition);
			GameObject go = Instantiate (shampooDropPrefab, localPosition, Quaternion.identity);
			go.transform.SetParent (shampooDropsParent.transform, false);
			GameManager.instance.shampooDropLimit++;
		}

	}

	//while the pointer of conditioner sponge is on hair
	public void OnStayCollisionOfSpongeConditioner()
	{
		// Conditioner version of the sponge handler, with its own 250 limit and drops parent.
		if (GameManager.instance.conditionerDropLimit < 250) {
			if (wetHair.color.a < 1.0f)
			{
				wetHair.color = new Color(wetHair.color.r, wetHair.color.g, wetHair.color.b, wetHair.color.a + 0.02f);
				hair.color = new Color(hair.color.r, hair.color.g, hair.color.b, hair.color.a - 0.02f);
			}
			Vector3 worldPosition = GameManager.instance.contact.point;
			Vector3 localPosition = transform.InverseTransformPoint(worldPosition);
			GameObject go = Instantiate(conditionerDropPrefab, localPosition, Quaternion.identity);
			go.transform.SetParent(conditionerDropsParent.transform, false);
			GameManager.instance.conditionerDropLimit++;
		}



	}

	#endregion
}
