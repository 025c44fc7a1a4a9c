/*
 * Runs one slingshot-launched donut: a press or touch starts aiming, the pointer's offset from the
 * press point sets direction and force each frame, and releasing applies the opposite impulse.
 * While aiming it asks PhysicsPrediction to draw the path. After a short delay it hands itself to
 * GameFlowManager once its speed falls below stopSpeed. Distributor triggers call SetIcing and
 * SetMisc to change the donut's state. Collisions spawn particles, play a sound and shake the
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DonutBehaviour : MonoBehaviour
{
    /// <summary>
    /// drag turns true on the first press or touch and nothing here resets it; started turns true
    /// only after launch and gates the stop check.
    /// </summary>
    private bool drag = false;
    private bool started = false;
    /// <summary>
    /// Speed at the first wall hit, kept as the reference that scales later screen shakes.
    /// </summary>
    private float maxVelocity = 0f;

    /// <summary>
    /// Screen-space point where the press began; aiming measures from here.
    /// </summary>
    private Vector3 startPosition = new Vector3();

    [Header("Parameters")]
    [SerializeField] private float stopSpeed;
    [SerializeField] private float speedDivider;
    [SerializeField] private float maxSpeed;

    [Header("Icing Color")]
    [SerializeField] private Color pink;
    [SerializeField] private Color green;
    [SerializeField] private Color blue;
    [SerializeField] private Color none;

    [Header("Visual Effects")]
    [SerializeField] private GameObject wallHitParticles;
    [SerializeField] private GameObject splashParticles;
    [SerializeField] private GameObject trail;
    
    [Header("Sound Effects")]
    [SerializeField] private AudioClip splashSound;
    [SerializeField] private AudioClip wallHitSound;

    [Header("Internal Parameters (DO NOT TOUCH)")]
    [SerializeField] private float shotForce;
    [SerializeField] private Vector2 shotDirection;

    [Header("Donut Information (DEBUG ONLY)")]
    [SerializeField] private DONUT_ICING icingType;
    [SerializeField] private DONUT_MISC miscType;

    [Header("Reference")]
    [SerializeField] private GameObject miscVisual;
    

    private Rigidbody rb;
    private Renderer rendererI;
    private AudioSource soundS;
    private float baseDrag;
    private bool debugEditor;
    private float lastWallHitTimer = 0f;

    // Start is called before the first frame update
    void Start()
    {
        // In debug mode mouse input is accepted as well as touch.
        debugEditor = StateMachine.Instance.debugMode;

        rb = GetComponent<Rigidbody>();
        rendererI = GetComponent<Renderer>();
        soundS = GetComponent<AudioSource>();

        // The original drag is kept so Slow always scales from it and repeated slows don't
        // compound.
        baseDrag = rb.drag;
        trail.GetComponent<Renderer>().material.SetColor("_Color", none);
        trail.GetComponent<Renderer>().material.SetColor("_ShapeColor", none*1.2f);
        started = false;
        // Shot force and direction are still zero here, so this draws the prediction for a donut
        // at rest.
        predict();
    }

    // Update is called once per frame
    void Update()
    {
        if(!drag)
        {
            if(debugEditor && Input.GetMouseButtonDown(0))
            {
                startPosition = Input.mousePosition;
                drag = true;
            }
            if(Input.touchCount > 0)
            {
                startPosition = Input.GetTouch(0).position;
                drag = true;
            }
        }
        else if(drag && !started && debugEditor)
        {
            predict();

            shotDirection = (Input.mousePosition - startPosition).normalized;
            // Force grows with drag length: with speedDivider 100, a 250-pixel drag gives 2.5
            // before clamping to maxSpeed.
            shotForce = (Input.mousePosition - startPosition).magnitude / speedDivider;
            shotForce = Mathf.Clamp(shotForce, 0f, maxSpeed);

            if(Input.GetMouseButtonUp(0))
            {
                // The impulse points opposite the drag, so pulling down launches the donut up, as
                // with a slingshot.
                rb.AddForce(-shotDirection * shotForce, ForceMode.Impulse);
                // The delay keeps the stop check from running before the impulse has moved the
                // body, when its speed would still read near zero and end the shot at once.
                StartCoroutine(ScheduleStart(0.1f));
            }
        }
        else if(drag && !started && Input.touchCount > 0)
        {
            predict();

            Touch touch = Input.GetTouch(0);

            // Touch positions are Vector2 and are cast so they can be subtracted from the Vector3
            // start point.
            shotDirection = ((Vector3)touch.position - startPosition).normalized;
            shotForce = ((Vector3)touch.position - startPosition).magnitude / speedDivider;
            shotForce = Mathf.Clamp(shotForce, 0f, maxSpeed);
            if(touch.phase == TouchPhase.Ended)
            {
                rb.AddForce(-shotDirection * shotForce, ForceMode.Impulse);
                StartCoroutine(ScheduleStart(0.1f));
            }
        }

        if(started)
        {
            // This runs every frame while the donut is slow; GameFlowManager ignores the repeat
            // calls once the game has stopped.
            if(rb.velocity.magnitude < stopSpeed)
            {
                //Player ends it's life
                GameFlowManager.instance.ConsumePlayer(this);
            }
        }
    }

    void predict()
    {
        // The launch velocity passed is the same impulse the release would apply.
        PhysicsPrediction.instance.predict(gameObject, transform.position, -shotDirection * shotForce);
    }

    public void SetIcing(DONUT_ICING icing)
    {
        Color donutColor = Color.white;

        switch(icing)
        {
            case DONUT_ICING.PINK:
                donutColor = pink;
            break;
            case DONUT_ICING.GREEN:
                donutColor = green;
            break;
            case DONUT_ICING.BLUE:
                donutColor = blue;
            break;
            case DONUT_ICING.NONE:
                donutColor = none;
            break;
        }

        if(rendererI)
        {
            // The body colour changes on every call, even if the icing stays the same.
            rendererI.materials[0].SetColor("_ShapeColor", donutColor);
        }

        // Particles, trail colour and sound fire only when the icing actually changes, so passing
        // back through a distributor of the same colour stays silent.
        if(rb && icing != icingType)
        {
            GameObject splashParticlesGO = Instantiate(splashParticles, transform.position, Quaternion.FromToRotation(Vector3.forward, transform.up));
            splashParticlesGO.GetComponent<Renderer>().material.SetColor("_Color", donutColor);
            splashParticlesGO.GetComponent<Renderer>().material.SetColor("_ShapeColor", donutColor);

            trail.GetComponent<Renderer>().material.SetColor("_Color", donutColor);
            trail.GetComponent<Renderer>().material.SetColor("_ShapeColor", donutColor*1.5f);

            //SFX
            soundS.clip = splashSound;
            soundS.volume = StateMachine.Instance.sfxVolume;
            soundS.Play();
        }

        icingType = icing;
    }

    public void SetMisc(DONUT_MISC misc)
    {
        miscType = misc;
        // Any misc value other than NONE shows the same visual object.
        if(miscType == DONUT_MISC.NONE)
        {
            miscVisual.SetActive(false);
        }
        else
        {
            miscVisual.SetActive(true);
        }
        Debug.Log("Set misc to + " + misc.ToString());
    }

    public DONUT_ICING GetIcingType() { return icingType; }
    public DONUT_MISC GetMiscType() { return miscType; }

    /// <summary>
    /// Multiplies the velocity by factor: 0.5 turns speed 4 into 2, 1.5 turns it into 6.
    /// </summary>
    public void MultiplyVelocity(float factor)
    {
        if(!rb)
        {
            // With no cached body the component is fetched only for this call and the field is
            // cleared again, so rb stays null afterwards.
            TryGetComponent<Rigidbody>(out rb);
            rb.velocity *= factor;
            rb = null;
            return;
        }

        rb.velocity *= factor;
    }

    public void Slow(float factor)
    {
        Debug.Log("SLOWING : " + factor);
        if(!rb)
        {
            TryGetComponent<Rigidbody>(out rb);
            // A factor of 0 restores the original drag; otherwise drag is scaled, e.g. baseDrag 2
            // and factor 0.5 give drag 1.
            rb.drag = (factor == 0f) ? baseDrag : baseDrag * factor;
            rb = null;
            return;
        }

        rb.drag = (factor == 0f) ? baseDrag : baseDrag * factor;
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Hits closer than 0.1 s apart are ignored, so a scraping contact does not stack effects
        // and sounds.
        if(rb && (Time.time - lastWallHitTimer > 0.1f))
        {
            lastWallHitTimer = Time.time;

            Instantiate(wallHitParticles, transform.position, Quaternion.FromToRotation(Vector3.forward, collision.contacts[0].normal));

            // Each hit gets its own AudioSource, which is removed when its clip ends, so the hit
            // sound doesn't cut off the splash playing on soundS.
            AudioSource tempSound = gameObject.AddComponent<AudioSource>();
            tempSound.loop = false;

            tempSound.volume = 0.5f *StateMachine.Instance.sfxVolume;
            tempSound.clip = wallHitSound;
            tempSound.Play();
            Destroy(tempSound, tempSound.clip.length);

            if(maxVelocity == 0f)
            {
                maxVelocity = rb.velocity.magnitude;
            }
            // The first hit shakes with intensity 1; a later hit at half that speed shakes at 0.5.
            ScreenShake.instance.CallShake(rb.velocity.magnitude / maxVelocity);
        }
    }

    IEnumerator ScheduleStart(float delay)
    {
        yield return new WaitForSeconds(delay);
        started = true;
        // The aiming line is hidden only once the shot has started, so it stays visible during the
        // 0.1 s delay.
        PhysicsPrediction.instance.HideLineRenderer();
    }
}
