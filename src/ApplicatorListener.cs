/*
 * Turns a UI element into a draggable tool that follows the pointer and snaps back to its starting
 * pose when released. It fires events set in the inspector, chosen by GameManager's current scene
 * name and the object's tag. Begin-drag brings the tool or its parent to the front of its
 * siblings, or moves it higher in the hierarchy, before firing onBeginDrag. Entering a tagged
 * target's 2D collider either fires onEnterCollider or changes the target directly by hiding,
 * dropping or shrinking it. Collision-stay sets a flag that OnDrag turns into onStayingCollider
 * calls, and exit or release clears the flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ApplicatorListener : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    //Events
    public Button.ButtonClickedEvent onBeginDrag;
    public Button.ButtonClickedEvent onEndDrag;
    /// <summary>
    /// Fired by OnCollisionEnter2D when a tool first touches its matching target tag.
    /// </summary>
    public Button.ButtonClickedEvent onEnterCollider;
    public Button.ButtonClickedEvent onExitCollider;
    /// <summary>
    /// Fired from OnDrag on every drag event while isStayingInCollider is true, and also once when
    /// Cream touches a CircleRight target.
    /// </summary>
    public Button.ButtonClickedEvent onStayingCollider;

    /// <summary>
    /// Cached in Start and used by every drag handler, so Start must have run before the first
    /// drag.
    /// </summary>
    private RectTransform rectTransform;
    private Image image;

    //Collision Controlling
    private bool isStayingInCollider = false;

    /// <summary>
    /// The pose is recorded once in Start and restored at the end of every drag. Position is local,
    /// so it is reapplied relative to whatever parent the tool has when the drag ends. Rotation is
    /// stored and restored as world Euler angles.
    /// </summary>
    private Vector3 startPosition, startRotation, startScale;
    void Start()
    {
        rectTransform = this.gameObject.GetComponent<RectTransform>();
        startPosition = rectTransform.localPosition;
        startRotation = rectTransform.transform.eulerAngles;
        startScale = rectTransform.transform.localScale;
        image = this.gameObject.GetComponent<Image>();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Scene names other than Spa and MakeUp, and tags not listed below, fire nothing here, but
        // the tool still follows the pointer and snaps back.
        switch(GameManager.instance.currentScene)
        {
            case "Spa":
                if (this.gameObject.tag=="GreenBrush")
                {

                    // The parent, not the tool, goes to the end of its sibling list, so the parent
                    // and everything under it render above its UI siblings.
                    this.gameObject.transform.parent.SetAsLastSibling();
                    if (onBeginDrag!=null) { onBeginDrag.Invoke(); }                    
                }
                else if(this.gameObject.tag=="OrangeBrush")
                {
                    this.gameObject.transform.parent.SetAsLastSibling();
                    if (onBeginDrag != null) { onBeginDrag.Invoke(); }
                }
                else if(this.gameObject.tag=="PinkBrush")
                {
                    this.gameObject.transform.parent.SetAsLastSibling();
                    if (onBeginDrag != null) { onBeginDrag.Invoke(); }
                }
                else if(this.gameObject.tag=="Soap")
                {
                    this.gameObject.transform.parent.SetAsLastSibling();
                    if (onBeginDrag != null) { onBeginDrag.Invoke(); }
                }
                else if(this.gameObject.tag=="Cucumber")
                {
                    this.gameObject.transform.parent.SetAsLastSibling();
                    if (onBeginDrag != null) { onBeginDrag.Invoke(); }
                }
                else if (this.gameObject.tag=="Strawberry")
                {
                    this.gameObject.transform.parent.SetAsLastSibling();
                    if (onBeginDrag != null) { onBeginDrag.Invoke(); }
                }
                else if(this.gameObject.tag=="Shampoo"|| this.gameObject.tag == "Shower"||this.gameObject.tag=="HairFall"||this.gameObject.tag=="Towel"||this.gameObject.tag=="Cream"||this.gameObject.tag=="PimpleRemover"|| this.gameObject.tag=="Plucker"|| this.gameObject.tag=="Steam")
                {
                    // These tools move themselves, not their parent, to the end of their sibling
                    // list.
                    this.gameObject.transform.SetAsLastSibling();
                    if (onBeginDrag != null) { onBeginDrag.Invoke(); }
                }
                break;
            case "MakeUp":
                if(this.gameObject.tag=="Lipstick")
                {
                    // Lipstick is moved three levels up the hierarchy. Assigning parent keeps its
                    // world position, so it does not jump. OnEndDrag moves it back down by child
                    // index.
                    transform.parent = transform.parent.parent.parent;
                    if(onBeginDrag!=null) { onBeginDrag.Invoke(); }
                }
                else if(this.gameObject.tag=="CheekShadeBrush")
                {
                    // Cheek and eye brushes climb four levels instead of three. OnEndDrag does not
                    // reparent them itself; their onEndDrag handler puts them back in an empty slot.
                    transform.parent = transform.parent.parent.parent.parent;
                    if(onBeginDrag!=null) { onBeginDrag.Invoke(); }
                }
                else if(this.gameObject.tag=="EyeShadeBrush")
                {
                    transform.parent = transform.parent.parent.parent.parent;
                    if (onBeginDrag != null) { onBeginDrag.Invoke(); }
                }
                break;
        }
        
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Cucumber and Strawberry fire onBeginDrag but have no branch here, so they get no
        // onEndDrag. Lipstick is reparented without firing it.
        switch(GameManager.instance.currentScene)
        {
            case "Spa":
                if (this.gameObject.tag == "GreenBrush")
                {
                    if (onEndDrag != null) { onEndDrag.Invoke(); }
                }
                else if (this.gameObject.tag == "OrangeBrush")
                {
                    if (onEndDrag != null) { onEndDrag.Invoke(); }
                }
                else if (this.gameObject.tag == "PinkBrush")
                {
                    if (onEndDrag != null) { onEndDrag.Invoke(); }
                }
                else if (this.gameObject.tag == "Soap")
                {
                    if (onEndDrag != null) { onEndDrag.Invoke(); }
                }
                else if (this.gameObject.tag == "Shampoo" || this.gameObject.tag == "Shower" || this.gameObject.tag == "HairFall" || this.gameObject.tag == "Towel" || this.gameObject.tag == "Cream" || this.gameObject.tag == "PimpleRemover" || this.gameObject.tag == "Plucker" || this.gameObject.tag == "Steam")
                {
                    if (onEndDrag != null) { onEndDrag.Invoke(); }
                }
                break;
            case "MakeUp":
                if (this.gameObject.tag == "Lipstick")
                {
                    // The new parent is the first child's first child of the ancestor Lipstick was
                    // moved to. This returns it to its old container only if that container sits
                    // at index 0 under index 0 there.
                    transform.parent = transform.parent.GetChild(0).GetChild(0);
                }
                else if (this.gameObject.tag == "CheekShadeBrush")
                {
                    if (onEndDrag != null) { onEndDrag.Invoke(); }
                }
                else if (this.gameObject.tag == "EyeShadeBrush")
                {
                    if (onEndDrag != null) { onEndDrag.Invoke(); }
                }
                break;
        }

        // Cleared so the next drag fires no staying events until OnCollisionStay2D sets the flag
        // again.
        isStayingInCollider = false;
        // The pose is reset for every tag and scene, including tools that fired no event.
        rectTransform.localPosition = startPosition;
        rectTransform.transform.eulerAngles = startRotation;
        rectTransform.transform.localScale = startScale;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Reads Input.mousePosition rather than eventData. Its z is 0, so ScreenToWorldPoint
        // returns a point at the camera's depth, and the next line flattens z to 0.
        rectTransform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        rectTransform.position = new Vector3(rectTransform.position.x, rectTransform.position.y, 0);
        
        // The flag comes from OnCollisionStay2D, so onStayingCollider fires once per pointer move
        // over the target, not once per physics step; holding the pointer still fires nothing.
        if (isStayingInCollider)
        {
            switch (GameManager.instance.currentScene)
            {
                case "Spa":
                    if (this.gameObject.tag == "Shower")
                    {
                        if (onStayingCollider != null) { onStayingCollider.Invoke(); }
                    }
                    else if (this.gameObject.tag == "Sponge")
                    {
                        if (onStayingCollider != null) { onStayingCollider.Invoke(); }
                    }
                    break;
                case "MakeUp":
                    if (this.gameObject.tag == "Lipstick")
                    {
                        if (onStayingCollider != null) { onStayingCollider.Invoke(); }
                    }
                    else if (this.gameObject.tag == "CheekShadeBrush")
                    {
                        if (onStayingCollider != null) { onStayingCollider.Invoke(); }
                    }
                    else if (this.gameObject.tag == "EyeShadeBrush")
                    {
                        if (onStayingCollider != null) { onStayingCollider.Invoke(); }
                    }
                    break;
            }
            
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        switch (GameManager.instance.currentScene)
        {
            case "Spa":
                // Strawberry checks the same CucumberPoint tag below, so either fruit can take any
                // free point.
                if (this.gameObject.tag == "Cucumber")
                {
                    if (collision.gameObject.tag == "CucumberPoint")
                    {
                        // Disabling this listener stops the EventSystem from sending it further
                        // drag callbacks, including the OnEndDrag that would snap it back, so the
                        // fruit stays on the point it is moved to next.
                        this.gameObject.GetComponent<ApplicatorListener>().enabled = false;
                        this.gameObject.transform.position = collision.transform.position;
                        // Disabling the point's collider marks it as taken, so a second fruit
                        // cannot snap onto it.
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                else if (this.gameObject.tag == "Strawberry")
                {
                    if (collision.gameObject.tag == "CucumberPoint")
                    {
                        this.gameObject.GetComponent<ApplicatorListener>().enabled = false;
                        this.gameObject.transform.position = collision.transform.position;
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                else if (this.gameObject.tag == "PimpleRemover")
                {
                    if (collision.gameObject.tag == "Pimple")
                    {
                        // The pimple is deactivated outright, and no event is fired.
                        SoundManager.instance.PlayOuchMusic();
                        collision.gameObject.SetActive(false);
                    }
                }
                else if (this.gameObject.tag == "Plucker")
                {
                    if (collision.gameObject.tag == "EyeBrow")
                    {
                        SoundManager.instance.PlayPluckingMusic();
                        // The collider is turned off first so a falling eyebrow cannot be plucked
                        // twice. Gravity with X frozen drops it straight down, and it is destroyed
                        // 2.5 seconds later.
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
                        collision.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
                        Destroy(collision.gameObject, 2.5f);
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                else if (this.gameObject.tag == "Steam")
                {
                    // Steam and Towel both fire on Face contact, again on every new entry, since
                    // the face's collider is left on.
                    if (collision.gameObject.tag == "Face")
                    {
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                else if (this.gameObject.tag == "Towel")
                {
                    if (collision.gameObject.tag == "Face")
                    {
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                else if (this.gameObject.tag == "Cream")
                {
                    // CircleLeft fires onEnterCollider while CircleRight fires onStayingCollider,
                    // so the two circles can drive different responses. Each circle's collider is
                    // disabled so it counts once.
                    if (collision.gameObject.tag == "CircleLeft")
                    {
                        collision.transform.GetComponent<BoxCollider2D>().enabled = false;
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                    else if (collision.gameObject.tag == "CircleRight")
                    {
                        collision.transform.GetComponent<BoxCollider2D>().enabled = false;
                        if (onStayingCollider != null) { onStayingCollider.Invoke(); }
                    }
                }
                else if (this.gameObject.tag == "Shower")
                {
                    if (collision.gameObject.tag == "ShampooDrop")
                    {
                        // Original drops are hidden at zero scale rather than destroyed, and no
                        // counter changes.
                        collision.gameObject.transform.localScale = Vector3.zero;
                    }
                    else if (collision.gameObject.tag == "ConditionerDrop")
                    {
                        collision.gameObject.transform.localScale = Vector3.zero;
                    }
                    else if (collision.gameObject.tag == "ShampooDropClone")
                    {
                        // Clones shrink to 0.3 over 0.6 seconds and are destroyed as the tween
                        // ends. Each clone lowers its GameManager counter by one; for example,
                        // washing three clones takes a limit of 5 down to 2. Its collider is turned
                        // off so a shower that leaves and comes back cannot count it twice.
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        iTween.ScaleTo(collision.gameObject, new Vector3(0.3f, 0.3f, 0.3f), 0.6f);
                        Destroy(collision.gameObject, 0.6f);
                        GameManager.instance.shampooDropLimit--;
                    }
                    else if (collision.gameObject.tag == "ConditionerDropClone")
                    {
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        iTween.ScaleTo(collision.gameObject, new Vector3(0.3f, 0.3f, 0.3f), 0.6f);
                        Destroy(collision.gameObject, 0.6f);
                        GameManager.instance.conditionerDropLimit--;
                    }
                }
                else if(this.gameObject.tag=="Shampoo")
                {
                    // Shampoo and HairFall both respond to the same Drop tag.
                    if(collision.gameObject.tag=="Drop")
                    {
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                else if(this.gameObject.tag=="HairFall")
                {
                    if(collision.gameObject.tag=="Drop")
                    {
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                break;
            // MakeUp tools only fire the event here; ongoing contact is tracked separately in
            // OnCollisionStay2D.
            case "MakeUp":
                if(this.gameObject.tag=="Lipstick")
                {
                    if(collision.gameObject.tag=="Lips")
                    {
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                else if(this.gameObject.tag=="CheekShadeBrush")
                {
                    if(collision.gameObject.tag=="CheekShade")
                    {
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                else if(this.gameObject.tag=="EyeShadeBrush")
                {
                    if(collision.gameObject.tag=="EyeShade")
                    {
                        if (onEnterCollider != null) { onEnterCollider.Invoke(); }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Runs every physics step while touching. It only sets the flag, and OnDrag turns the flag
    /// into staying events.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
    {
        switch (GameManager.instance.currentScene)
        {
            case "Spa":
                if (this.gameObject.tag == "Shower")
                {
                    if (collision.gameObject.tag == "MaskFace")
                    {
                        isStayingInCollider = true;
                    }
                }
                else if (this.gameObject.tag == "Sponge")
                {
                    if ((collision.gameObject.tag == "HairCollider"))
                    {
                        // The sponge's first contact point with the hair is stored in GameManager
                        // on every step, overwriting the previous one.
                        GameManager.instance.contact = collision.contacts[0];
                        isStayingInCollider = true;
                    }
                }
                break;
            case "MakeUp":
                if (this.gameObject.tag == "Lipstick")
                {
                    if (collision.gameObject.tag == "Lips")
                    {
                        isStayingInCollider = true;
                    }
                }
                else if (this.gameObject.tag == "CheekShadeBrush")
                {
                    if (collision.gameObject.tag == "CheekShade")
                    {
                        isStayingInCollider = true;
                    }
                }
                else if (this.gameObject.tag == "EyeShadeBrush")
                {
                    if (collision.gameObject.tag == "EyeShade")
                    {
                        isStayingInCollider = true;
                    }
                }
                break;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        // Leaving any collider clears the flag, even a non-target one or while another target is
        // still touched; the next OnCollisionStay2D step sets it again.
        isStayingInCollider = false;
    }
}
