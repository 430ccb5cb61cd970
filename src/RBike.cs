/*
 * Drives a 2D physics motorbike from on-screen buttons, which are found by casting each touch
 * through a spawned UI camera. FixedUpdate builds up throttle and lean from those hits and turns
 * them into forces, angular velocity and rider poses. On a crash the 2D body is frozen, motion
 * passes to a 3D collider and a ragdoll, and the level failure is reported after a delay. In
 * multiplayer the bike instead respawns above a stored safe point. Stunts swap the physical rider
 * for a stunt character for one second while time runs slower.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class RBike : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it refers to the last bike that started and is null before any bike starts.
    /// </summary>
    public static RBike obj;
    Rigidbody2D body;
    public Rigidbody2D frontwheel, backwheel, charbody;
    public WheelJoint2D backwheeljoint, frontwheeljoint;
    public GameObject FSuspension;
    public GameObject BWheelRod;
    public Transform COM;
    public Camera UICamera;
    public float _horizontal;
    float _vertical;
    Vector2 BikeDirection;
    RaycastHit hit;
    float angvel;
    public GameObject AnChar;
    public GameObject PhChar;
    public GameObject bike3d_col;
    public GameObject StuntChar;
    GameObject fullset;
    float wheelradius;
    /// <summary>
    /// 0 while riding; ConvertAnimToPhyChar sets it to 1, and from then on FixedUpdate returns at
    /// once, so input stops after a crash.
    /// </summary>
    public int holded;
    public bool IsMobile;
    public GameObject LeanJoyStick;
    RaycastHit2D rayHit_front;
    RaycastHit2D rayHit_back;
    /// <summary>
    /// Base drive force; AddExtraForce replaces it for a while and ResetForce puts back 1500.
    /// </summary>
    int movingforce = 1500;
    public GameObject Hipp;
    public GameObject rightLeg;
    public GameObject leftleg;
    public GameObject righthand;
    public GameObject lefthand;
    public GameObject BikeParent;

    /// <summary>
    /// Captured at Start in multiplayer; Regenerate respawns the bike 2 units above it.
    /// </summary>
    public Vector3 SafePointPos_MultiPlayer;
    void Start()
    {
        Menu_BikeMaster.goingtoFail = false;

        if (Menu_BikeMaster.IsMultiPlayer)
        {
            SafePointPos_MultiPlayer = transform.position;
        }

        // FixedUpdate casts touch rays through this camera, and ClearBikeSet destroys it.
        GameObject uiCameraObj = Instantiate(Resources.Load("UICamera(Controls)")) as GameObject;
        UICamera = uiCameraObj.GetComponent<Camera>();
        LeanJoyStick = GameObject.Find("LeanJoyStick");
        obj = this;
        body = GetComponent<Rigidbody2D>();
        // Only the x and y of COM's local position are used for the 2D centre of mass.
        body.centerOfMass = new Vector2(COM.localPosition.x, COM.localPosition.y);
        if (SmoothFollowCs.mee)
        {
            SmoothFollowCs.mee.player = transform;
        }
        SmoothFollowCs.mee.playerhead = Hipp.transform;
        // Turning PhChar off and on again makes its components run OnDisable and then OnEnable.
        PhChar.SetActive(false);
        PhChar.SetActive(true);
        // The collider's radius sets the length of the ground probes in FixedUpdate.
        wheelradius = frontwheel.transform.GetComponent<CircleCollider2D>().radius;
        holded = 0;
        // Vector3.one marks that there is no save point; any other value moves the bike there.
        if (GameController.savepoint != Vector3.one)
        {
            transform.position = GameController.savepoint;
        }
        IsMobile = true;
        if (SoundManager.obj)
        {
            SoundManager.obj.stopBikeSound();
            SoundManager.obj.playBikeSound(1, 0, true);
        }

        if (Menu_BikeMaster.IsMultiPlayer)
        {
            InvokeRepeating("ValuesUpdate", 0, 0.1f);
        }
        // StuntChar is looked up by name when it is not assigned, and is hidden in both cases
        // until ShowStunt.
        if (StuntChar == null && GameObject.Find("StuntChar"))
        {
            StuntChar = GameObject.Find("StuntChar");
            StuntChar.SetActive(false);
        }
        else if (StuntChar != null)
        {
            StuntChar.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the bike upright 2 units above the safe point and clears isRegenerating, so a later
    /// crash can schedule another respawn.
    /// </summary>
    void Regenerate()
    {
        Vector3 pos = SafePointPos_MultiPlayer;
        pos.y += 2f;
        transform.position = pos;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        isRegenerating = false;
    }

    /// <summary>
    /// In multiplayer, isRegenerating lets only one respawn be pending at a time. Otherwise the 2D
    /// bike is placed under the detached 3D collider and the ragdoll is freed. The 3D body gets the
    /// 2D velocity with x doubled: (5,3) becomes (10,3,0).
    /// </summary>
    public void ConvertAnimToPhyChar()
    {
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            if (!isRegenerating)
            {
                isRegenerating = true;
                Invoke("Regenerate", 1f);
            }
            return;
        }
        // RemoveJoints reads body.velocity, so it must run before that velocity is zeroed below.
        RemoveJoints();
        bike3d_col.transform.parent = null;
        transform.parent = bike3d_col.transform;
        PhChar.transform.parent = null;
        if (holded == 0)
        {
            holded = 1;
        }
        bike3d_col.GetComponent<Rigidbody>().velocity = new Vector3(body.velocity.x * 2, body.velocity.y, 0);
        body.velocity = Vector2.zero;
    }

    void RemoveJoints()
    {
        // The ragdoll hips get triple the x velocity: (5,3) becomes (15,3,0). The limbs are then
        // cut off by deactivating the objects that hold their hinge joints.
        PhChar.transform.FindChild("Hips001").GetComponent<Rigidbody>().velocity = new Vector3(body.velocity.x * 3, body.velocity.y, 0);
        rightLeg.GetComponent<HingeJoint>().gameObject.SetActive(false);
        leftleg.GetComponent<HingeJoint>().gameObject.SetActive(false);
        righthand.GetComponent<HingeJoint>().gameObject.SetActive(false);
        lefthand.GetComponent<HingeJoint>().gameObject.SetActive(false);
    }

    public void ClearBikeSet()
    {
        Destroy(bike3d_col);
        Destroy(PhChar);
        Destroy(AnChar);
        Destroy(UICamera.gameObject);
    }

    public void ConvertBodyTo3D()
    {
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            return;
        }
        // Flags the pending failure and freezes the 2D body so the 3D ragdoll takes over; its
        // velocity is cleared once ConvertAnimToPhyChar has handed it on.
        Menu_BikeMaster.goingtoFail = true;
        SmoothFollowCs.mee.Islongview2 = false;
        GetComponent<Rigidbody2D>().isKinematic = true;
        bike3d_col.GetComponent<Rigidbody>().isKinematic = false;
        frontwheel.isKinematic = backwheel.isKinematic = true;

        // Editor and user levels report after 0.5 s and other levels after 2 s; NotifyLevelFail
        // uses the same name check to choose which controller to tell.
        if (Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS")
        {
            Debug.Log("notify lfail to GameCOntroller");
            Invoke("NotifyLevelFail", 2.0f);       
        }
        else
        {
            Invoke("NotifyLevelFail", 0.5f);
        }

        // The crash clip does not play once the level is completed.
        if (SoundManager.obj && !GameController.isLevelCompleted)
        {
            SoundManager.obj.PlaySource2Clip(1, 0);
        }

    }

    private void NotifyLevelFail()
    {
        Debug.Log("Notifying level fail.. in Rbike " + Application.loadedLevelName);
        if (Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS")
        {
            GameController.NotifyLevelFail();
        }
        else
        {
            LevelEditorController.NotifyLevelFail();
        }
    }
    /// <summary>
    /// Bikes tagged Opponent never crash here. In multiplayer ConvertBodyTo3D returns at once and
    /// ConvertAnimToPhyChar only schedules a respawn, so the method returns before the forces.
    /// Otherwise the bike is thrown right and up and the rider's hips left and more sharply up.
    /// </summary>
    public void Exploid()
    {
        Debug.LogError("Explod---");
        if (transform.tag == "Opponent")
        {
            return;
        }
        ConvertBodyTo3D();
        ConvertAnimToPhyChar();
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            return;
        }
        bike3d_col.GetComponent<Rigidbody>().AddForce(500f, 2000f, 0);
        PhChar.transform.FindChild("Hips001").GetComponent<Rigidbody>().AddForce(-500f, 6000f, 0);

    }

    void ValuesUpdate()
    {
    }
    void FixedUpdate()
    {
        if (BikeUpgrade.IsGamePaused)
        {
            return;
        }
        // holded is 1 once the rider has become a ragdoll.
        if (holded == 1) return;
        if (Input.touchCount > 0)
        {
            // Each touch that hits a named control moves throttle or lean by 0.1, capped at ±1, so
            // ten fixed steps on ForwardInput reach full throttle. A touch that hits nothing
            // leaves both values as they were.
            foreach (Touch touch in Input.touches)
            {
                Ray ray = UICamera.ScreenPointToRay(touch.position);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.transform.gameObject.name == "ForwardInput")
                    {
                        _vertical += 0.1f;
                        if (_vertical > 1)
                        {
                            _vertical = 1;
                        }
                    }
                    if (hit.transform.gameObject.name == "BackwardInput")
                    {
                        _vertical -= 0.1f;
                        if (_vertical < -1)
                        {
                            _vertical = -1;
                        }
                    }
                    if (hit.transform.gameObject.name == "LeftLean")
                    {
                        _horizontal -= 0.1f;
                        if (_horizontal < -1)
                        {
                            _horizontal = -1;
                        }
                    }
                    if (hit.transform.gameObject.name == "RightLean")
                    {
                        _horizontal += 0.1f;
                        if (_horizontal > 1)
                        {
                            _horizontal = 1;
                        }
                    }
                    // Records the press and the current mouse x as the start point for
                    // JoyStickFunction's drag offset.
                    if (hit.transform.gameObject.name == "LeanJoyStick")
                    {
                        if (_horizontal > 1)
                        {
                            _horizontal = 1;
                        }
                        onPress = true;
                        initXpos = Input.mousePosition.x;
                    }
                }
            }
        }
        else
        {
            // Lifting every finger drops throttle and lean to zero at once, with no easing.
            _vertical = 0;
            _horizontal = 0;
            onPress = false;
        }
        // Lean input picks the pose first. Without it, the z angle of the body does: 45–90 leans
        // forward, 270–315 leans back, 10–45 or 355–360 is the riding pose, and anything else is
        // normal. Because euler angles run 0–360, a tilt of −60 reads as 300.
        if (_horizontal > 0)
        {
            CharController.obj.LeanForward();
        }
        else if (_horizontal < 0)
        {
            CharController.obj.LeanBackWard();
        }
        else if (body.transform.localEulerAngles.z > 45 && body.transform.localEulerAngles.z < 90)
        {
            CharController.obj.LeanForward();
        }
        else if (body.transform.localEulerAngles.z > 270 && body.transform.localEulerAngles.z < 315)
        {
            CharController.obj.LeanBackWard();
        }
        else if (body.transform.localEulerAngles.z > 10 && body.transform.localEulerAngles.z < 45)
        {
            CharController.obj.RidePose();
        }
        else if (body.transform.localEulerAngles.z <= 360 && body.transform.localEulerAngles.z > 355)
        {
            CharController.obj.RidePose();
        }
        else
        {
            CharController.obj.LeanNormal();
        }
        // Throttle without lean pushes the rider's hips back and up. With no throttle the hips get
        // a light push and the long-view camera flags are cleared.
        if (_vertical > 0 && _horizontal == 0)
        {
            CharController.obj.RidePose();

            hipForce = 200;

            Hipp.GetComponent<Rigidbody>().AddForce(-1 * hipForce, 400, 0);
        }
        else if (_vertical == 0)
        {

            Hipp.GetComponent<Rigidbody>().AddForce(10, 50, 0);
            runOnce = true;
            SmoothFollowCs.mee.Islongview = SmoothFollowCs.mee.Islongview2 = SmoothFollowCs.mee.Islongview3 = false;

        }
        else if (_vertical <= 0)
        {
            SmoothFollowCs.mee.Islongview = SmoothFollowCs.mee.Islongview2 = SmoothFollowCs.mee.Islongview3 = false;

        }

        // At forward speeds of 2 or less the camera leaves long view.
        if (body.velocity.x <= 2)
        {
            SmoothFollowCs.mee.Islongview = SmoothFollowCs.mee.Islongview2 = SmoothFollowCs.mee.Islongview3 = false;
        }

        // Each probe starts wheelradius+0.01 below its wheel centre, along the bike's down, and
        // reaches as far again. With a radius of 0.5 it covers 0.51 to 1.02 below the centre.
        Vector2 hitpoint = frontwheel.transform.position - transform.up * (wheelradius + 0.01f);
        Vector2 hitpoint_back = backwheel.transform.position - transform.up * (wheelradius + 0.01f);

        rayHit_front = Physics2D.Raycast(hitpoint, -transform.up, (wheelradius + 0.01f));
        rayHit_back = Physics2D.Raycast(hitpoint_back, -transform.up, (wheelradius + 0.01f));
        BikeDirection = frontwheel.position - backwheel.position;
        BikeDirection.Normalize();
        // The front wheel touching a Wheely-tagged collider crashes the bike.
        if (rayHit_front && rayHit_front.collider)
        {
            if (rayHit_front.collider.tag == "Wheely")
            {
                Exploid();

                Debug.Log("Front Wheel:==" + rayHit_front.collider.tag);
            }
        }

        // Both wheels on ordinary ground, not a trigger tag or BikeTrigger, count as a landing.
        // Landing while a stunt still runs crashes the bike, and every landing hides the stunt
        // icon.
        if (rayHit_front && rayHit_front.collider && rayHit_front.collider.tag != "stunttrigger" && rayHit_front.collider.tag != "Longview" && rayHit_front.collider.tag != "Normalview" && rayHit_front.collider.tag != "Savepoint1" && rayHit_front.collider.name != "BikeTrigger")
        {
            if (rayHit_back && rayHit_back.collider && rayHit_back.collider.tag != "stunttrigger" && rayHit_back.collider.tag != "Longview" && rayHit_back.collider.tag != "Normalview" && rayHit_back.collider.tag != "Savepoint1" && rayHit_back.collider.name != "BikeTrigger")
            {
                if (IsstuntDoing)
                {
                    Exploid();
                }
                if (BikeUpgrade.Instance)
                {
                    BikeUpgrade.Instance.HideStuntIcon();
                }
            }
        }
        // Full right lean (+1) gives −80 and full left lean (−1) gives +80.
        angvel = -_horizontal * 80;


        // Drive force applies only while the back wheel is grounded and the bike is not leaning
        // right.
        if (rayHit_back.collider != null && angvel >= 0)
        {
            ApplyTorqueBike(movingforce);
        }
        if (angvel != 0)
        {
            // A positive value always sets the spin directly. A negative value sets it only with
            // the front wheel in the air or at forward speeds of 0.2 or less. With the back wheel
            // grounded, extra drive force and front-wheel torque are added as well.
            if (angvel > 0)
            {
                body.angularVelocity = angvel;
            }
            else
            {
                if (rayHit_front.collider == null)
                {
                    body.angularVelocity = angvel;
                }

                if (rayHit_back.collider != null)
                {
                    ApplyTorqueBike(1500);

                    if (body.velocity.x <= 0.2)
                    {
                        body.angularVelocity = angvel;
                    }
                    frontwheel.AddTorque(-500 * _vertical);
                }
                else if (rayHit_back.collider == null)
                {
                    if (body.velocity.x <= 0.2)
                    {
                        body.angularVelocity = angvel;
                    }
                }

            }
        }
        // With the back wheel in the air, throttle only spins that wheel.
        if (rayHit_back.collider == null)
        {
            backwheel.AddTorque(-100 * _vertical);
        }
        // The suspension and rod are visual parts that follow the wheels each step.
        FSuspension.transform.position = frontwheel.transform.position;
        Vector3 backdir = (backwheel.transform.position - BWheelRod.transform.position);
        Vector3 angl = BWheelRod.transform.eulerAngles;

        // The rod points at the back wheel.
        angl.z = Mathf.Atan2(backdir.y, backdir.x) * Mathf.Rad2Deg;
        BWheelRod.transform.eulerAngles = angl;
        // Forward speed is capped at 17, and ApplyTorqueBike also stops adding force above 18.
        if (body.velocity.x >= 17)
        {
            body.velocity = new Vector3(17, body.velocity.y, 0);
        }
    }
    float forceAdding = 200;
    public float BoostSpeed = 1500;

    void removeForce()
    {
        forceAdding = 0;
    }

    bool Isbooster;

    /// <summary>
    /// Isbooster blocks a second boost while one is running.
    /// </summary>
    public void SetBoosterForce()
    {
        if (!Isbooster)
        {
            StartCoroutine(AddBForce());
        }
    }
    /// <summary>
    /// Adds force along the bike's direction, scaled by throttle, only while x velocity is within
    /// −15 to 18. For example, throttle 0.5 with force 1500 pushes with 750.
    /// </summary>
    public void ApplyTorqueBike(int force)
    {

        if (body.velocity.x <= 18)
        {
            if (body.velocity.x >= -15)
            {
                body.AddForce(_vertical * BikeDirection * force);
            }
        }
    }
    /// <summary>
    /// 200 steps, each waiting at least 0.01 s of scaled time or one frame, so the boost lasts at
    /// least 200 frames and pushes only on steps where the back wheel is grounded.
    /// </summary>
    IEnumerator AddBForce()
    {        
        Isbooster = true;
        for (int r = 0; r < 200; r++)
        {
            if (rayHit_back.collider != null)
            {
                body.AddForce(BikeDirection * BoostSpeed);
                Isbooster = true;
            }
            yield return new WaitForSeconds(0.01f);
        }
        Isbooster = false;
    }
    public IEnumerator Addangularforce()
    {
        // Normal speed, so the scaled waits below advance.
        Time.timeScale = 1;
        // 100 steps of upward and forward force, each applied only while the back wheel touches
        // the ground.
        for (int i = 0; i < 100; i++)
        {
            if (rayHit_back.collider != null)
            {
                body.AddForce(transform.up * 12000);
                body.AddForce(BikeDirection * 2000);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
    bool onPress;
    float initXpos;
    float xDeff;
    float offset;
    public Text Speed_txt;
    int hipForce;

    /// <summary>
    /// While a drag is held, the offset is half the mouse x movement; after release it halves on
    /// each call. Lean is ten times the offset, capped at ±1, so a 10-pixel drag gives offset 5,
    /// which clamps to 1 and gives full lean. The knob moves by the offset and stays within x −7 to
    /// −5. After release, once it rests at an edge, it eases toward −6.
    /// </summary>
    void JoyStickFunction()
    {
        if (JoyStickTest.joystickActivated)
        {
            if (onPress)
            {
                xDeff = Input.mousePosition.x - initXpos;
                offset = xDeff * 0.5f;

            }
            else
            {
                offset = offset * 0.5f;
            }

            offset = Mathf.Clamp(offset, -1f, 1f);

            _horizontal = offset * 10;

            if (_horizontal < -1)
            {
                _horizontal = -1;
            }

            else if (_horizontal > 1)
            {
                _horizontal = 1;
            }

            LeanJoyStick.transform.position = new Vector3(offset + LeanJoyStick.transform.position.x, LeanJoyStick.transform.position.y, LeanJoyStick.transform.position.z);

            objPos = LeanJoyStick.transform.position;
            objPos.x = Mathf.Clamp(LeanJoyStick.transform.position.x, maxRight, maxLeft);
            LeanJoyStick.transform.position = objPos;

            if (!onPress)
            {
                if (LeanJoyStick.transform.position.x >= maxRight || LeanJoyStick.transform.position.x <= maxLeft)
                    LeanJoyStick.transform.position = Vector3.Lerp(LeanJoyStick.transform.position, new Vector3(-6f, LeanJoyStick.transform.position.y, LeanJoyStick.transform.position.z), 10f * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Knob x limits for JoyStickFunction; Clamp is given the lower value −7 first.
    /// </summary>
    float maxRight = -7, maxLeft = -5;
    Vector3 objPos = Vector3.zero;
    bool runOnce = true;



    public SkinnedMeshRenderer anim_helmet;
    public SkinnedMeshRenderer ragdoll_helmet;

    public SkinnedMeshRenderer anim_jacket;
    public SkinnedMeshRenderer ragdoll_jacket;

    public SkinnedMeshRenderer anim_pant;
    public SkinnedMeshRenderer ragdoll_pant;

    /// <summary>
    /// Each call schedules its own ResetForce, so an earlier, shorter call can put 1500 back before
    /// a later one ends.
    /// </summary>
    public void AddExtraForce(int totalforce, float delay)
    {
        movingforce = totalforce;
        Invoke("ResetForce", delay);
    }
    void ResetForce()
    {
        movingforce = 1500;
    }
    /// <summary>
    /// The animated and ragdoll renderers get the same texture, so the rider looks the same after
    /// the swap.
    /// </summary>
    public void SetHelmetTexture(Texture txtr)
    {
        anim_helmet.material.mainTexture = txtr;
        ragdoll_helmet.material.mainTexture = txtr;
    }
    public void SetCharJacketTexture(Texture txtr)
    {
        anim_jacket.material.mainTexture = txtr;
        ragdoll_jacket.material.mainTexture = txtr;
    }
    public void SetCharPantTexture(Texture txtr)
    {
        anim_pant.material.mainTexture = txtr;
        ragdoll_pant.material.mainTexture = txtr;
    }
    /// <summary>
    /// Calls are ignored while a stunt runs. Otherwise the physical rider is hidden for the stunt
    /// character, and StuntDone is scheduled 1 s ahead in scaled time, replacing any pending one.
    /// </summary>
    public void ShowStunt(int index = 0)
    {
        if (IsstuntDoing)
        {
            return;
        }
        if (StuntChar != null && StuntChar.GetComponent<StuntController>() && !IsstuntDoing)
        {
            PhChar.SetActive(false);
            StuntChar.SetActive(true);
            StuntChar.GetComponent<StuntController>().ShowStunt(index);
            CancelInvoke("StuntDone");
            IsstuntDoing = true;
            Invoke("StuntDone", 1f);
            StartCoroutine(SlowCam());

        }
    }

    /// <summary>
    /// The time scale is 0.35 for 0.5 s of scaled time, which is about 1.43 s of real time, and
    /// then returns to 1.
    /// </summary>
    IEnumerator SlowCam()
    {
        yield return new WaitForSeconds(0);
        Time.timeScale = 0.35f;
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Clearing IsstuntDoing ends the check in FixedUpdate that crashes the bike on landing.
    /// </summary>
    void StuntDone()
    {
        if (StuntChar != null && StuntChar.GetComponent<StuntController>())
        {
            PhChar.SetActive(true);
            StuntChar.SetActive(false);
            IsstuntDoing = false;
        }
    }
    /// <summary>
    /// True from ShowStunt until StuntDone; a landing with both wheels during this time calls
    /// Exploid.
    /// </summary>
    bool IsstuntDoing;
    /// <summary>
    /// True while a multiplayer respawn is pending, from ConvertAnimToPhyChar until Regenerate.
    /// </summary>
    bool isRegenerating;
}
