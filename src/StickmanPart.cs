/*
 * Drives one ragdoll part during play. Each collision is graded by speed into a light band (6 to
 * 10) or a heavy band (above 10). The band sets the part's sprite to Ushib or Perelom, raises the
 * shared UIControllerGame counters and adds points to UIControllerGame.ScoreGamePlay. FixedUpdate
 * runs a damage timer that holds the global time scale at 0.5 (when the Slowmo setting is 0) for
 * about a second of game time, then restores the Normal sprite. It also keeps a per-car bonus from
 * the stored Car index and adopts any sprite set from outside as the new Normal. Collisions count
 * only between game start and stop.
 */
using UnityEngine;

public class StickmanPart : MonoBehaviour
{
    /// <summary>
    /// Cached in Start and read every physics step in FixedUpdate.
    /// </summary>
    Rigidbody2D MyRB;
    HingeJoint2D MyHJ;
    GameObject MyGO;
    /// <summary>
    /// This part's own speed, refreshed each physics step. OnCollisionEnter2D grades hits from
    /// objects without a Rigidbody2D by this value instead of the relative velocity.
    /// </summary>
    public float velosity;
    /// <summary>
    /// Damage timer in game-time seconds. It grows only while dmg is set and goes back to 0 once it
    /// passes 1.
    /// </summary>
    public float i;
    /// <summary>
    /// The part flags choose the score formula. isHead adds 3 in the light band and 10 in the heavy
    /// band; the other flags add no bonus. Any graded hit sets dmg, which starts the timer in
    /// FixedUpdate.
    /// </summary>
    public bool isHead,
    isHend1,
    isHend2,
    isBody,
    isLeg1,
    isLeg2,
    dmg,
    endGame;

    /// <summary>
    /// Bonus added to every scored hit: 0 for car 0, otherwise Car * 5 + 5 (car 2 gives 15). Car
    /// holds the index the bonus was computed from, so a changed PlayerPrefs value triggers a
    /// recompute.
    /// </summary>
    int ScoreCar;
    int Car;

    /// <summary>
    /// Normal is replaced at run time whenever the renderer shows a sprite that matches none of
    /// these three.
    /// </summary>
    public Sprite Normal,
    Ushib,
    Perelom;

    void Start()
    {
        dmg = endGame = false;
        MyGO = gameObject;
        MyRB = GetComponent<Rigidbody2D>();
        MyHJ = GetComponent<HingeJoint2D>();
    }

    void FixedUpdate()
    {
        // FixedUpdate runs before the physics step, so OnCollisionEnter2D sees the speed from
        // before the impact changed it.
        velosity = MyRB.velocity.magnitude;


        if (dmg == true)
        {
            // Time.timeScale is global, so any damaged part slows the whole game. A Slowmo value
            // of 0 gives half speed; any other value keeps full speed while the timer still runs.
            if (PlayerPrefs.GetInt("Slowmo") == 0)
            {
                Time.timeScale = 0.5f;
            }
            else
            {
                Time.timeScale = 1;
            }

            // Inside FixedUpdate, Time.deltaTime is the fixed step in game time. So i passes 1
            // after about one second of game time, which is about two real seconds at half speed.
            i += 1 * Time.deltaTime;
            if (i > 1)
            {
                // A new hit during the timer sets the sprite and dmg again but does not reset i.
                // Recovery therefore comes when the timer already running passes 1.
                Time.timeScale = 1;
                dmg = false;
                i = 0;
                MyGO.GetComponent<SpriteRenderer>().sprite = Normal;
            }
        }

        // This component never assigns a sprite outside these three, so this one was set from
        // outside. It becomes the new Normal, so later recovery shows it, and SetSkins.isSetSkin
        // is cleared.
        if (MyGO.GetComponent<SpriteRenderer>().sprite != Normal
            && MyGO.GetComponent<SpriteRenderer>().sprite != Ushib
            && MyGO.GetComponent<SpriteRenderer>().sprite != Perelom)
        {
            Normal = MyGO.GetComponent<SpriteRenderer>().sprite;
            SetSkins.isSetSkin = false;
        }


        // Recomputed only when the stored Car index differs from the cached one. Car and ScoreCar
        // both start at 0, so a stored 0 changes nothing. A stored 3 gives 3 * 5 + 5 = 20.
        if (Car != PlayerPrefs.GetInt("Car"))
        {
            if (PlayerPrefs.GetInt("Car") == 0)
            {
                ScoreCar = 0;
            }
            else
                ScoreCar = PlayerPrefs.GetInt("Car") * 5 + 5;
            Car = PlayerPrefs.GetInt("Car");
        }
    }


    void OnCollisionEnter2D(Collision2D coll)
    {

        // Hits before the start or after the stop change nothing, not even the sprite.
        if (UIControllerGame.isGameStop == false && UIControllerGame.isGameStart == true)
        {
            // A body with a Rigidbody2D is graded by relative velocity. Anything else, such as a
            // static collider, falls through to the branches below, which use this part's own
            // sampled speed.
            if (coll.gameObject.GetComponent<Rigidbody2D>() != null)
            {
                // Light band, 6 to 10 inclusive. Points use the other body's own speed, truncated,
                // not the relative speed. A head hit by a body moving at 7.9 with ScoreCar 15 adds
                // 7 + 3 + 15 = 25; other parts add 22.
                if (coll.relativeVelocity.magnitude >= 6 && coll.relativeVelocity.magnitude <= 10)
                {
                    FXPL.isUs = true;


                    if (isHead == true)
                    { 
                        MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;

                        dmg = true;
                        // UIControllerGame turns each Ushibov into 15 score points and 3 coins.
                        UIControllerGame.Ushibov += 1;

                        UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude +3 +ScoreCar;
                    }
                    if (isHend1 == true)
                    { 

                        MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                        dmg = true;
                        UIControllerGame.Ushibov += 1;

                        UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                    }
                    if (isHend2 == true)
                    {

                        MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;

                        UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude +ScoreCar;
                        dmg = true;
                        UIControllerGame.Ushibov += 1;

                    }
                    if (isLeg1 == true)
                    {
                        MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                        dmg = true;
                        UIControllerGame.Ushibov += 1;

                        UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                    }
                    if (isLeg2 == true)
                    {

                        MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                        dmg = true;
                        UIControllerGame.Ushibov += 1;

                        UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                    }
                    if (isBody == true)
                    {

                        MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                        dmg = true;
                        UIControllerGame.Ushibov += 1;

                        UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                    }
                }
                else if (coll.relativeVelocity.magnitude > 10)
                {
                    // Heavy band, relative speed above 10. Points are added only while the other
                    // body moves at 15 or less: a head hit at 12.4 with ScoreCar 0 adds 12 + 10 =
                    // 22. A faster body adds no points, but Perelomov still rises, and each one is
                    // worth 150 score in UIControllerGame.
                    FXPL.isPer = true;


                    if (isHead == true)
                    {

                        // The Blood prefab is loaded from Resources by name and placed at the
                        // first contact point, only when the Blood setting is 0.
                        if (PlayerPrefs.GetInt("Blood") == 0)
                        {
                            Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                        }
                        MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                        dmg = true;
                        UIControllerGame.Perelomov += 1;
                        if (coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude <=15) {
                            UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + 10 + ScoreCar;
                        }
                    }
                    // Same as the head case but without the 10-point bonus; the hand, leg and body
                    // blocks below repeat this pattern.
                    if (isHend1 == true)
                    {

                        if (PlayerPrefs.GetInt("Blood") == 0)
                        {
                            Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                        }
                        MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                        dmg = true;
                        UIControllerGame.Perelomov += 1;
                        if (coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude <= 15) {
                            UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                        }
                    }
                    if (isHend2 == true)
                    {
                        if (PlayerPrefs.GetInt("Blood") == 0)
                        {
                            Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                        }
                        MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                        dmg = true;
                        UIControllerGame.Perelomov += 1;
                        if (coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude <= 15) {
                            UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                        }
                    }
                    if (isLeg1 == true)
                    {
                        if (PlayerPrefs.GetInt("Blood") == 0)
                        {
                            Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                        }
                        MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                        dmg = true;
                        UIControllerGame.Perelomov += 1;
                        if (coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude <= 15) {
                            UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                        }
                    }
                    if (isLeg2 == true)
                    {
                        if (PlayerPrefs.GetInt("Blood") == 0)
                        {
                            Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                        }
                        MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                        dmg = true;
                        UIControllerGame.Perelomov += 1;
                        if (coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude <= 15) {
                            UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                        }
                    }
                    if (isBody == true)
                    {
                        if (PlayerPrefs.GetInt("Blood") == 0)
                        {
                            Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                        }
                        MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                        dmg = true;
                        UIControllerGame.Perelomov += 1;
                        if (coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude <= 15) {
                            UIControllerGame.ScoreGamePlay += (int)coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude + ScoreCar;
                        }
                    }
                }
                else {
                        // Relative speed under 6 causes no damage and resets the sprite to Normal.
                        // This also clears a damage sprite early while the dmg timer keeps
                        // running.
                        MyGO.GetComponent<SpriteRenderer>().sprite = Normal;

                }
            }
            else if (velosity >= 6 && velosity <= 10)
            {
                // No Rigidbody2D on the other object, so grading uses velosity from the last
                // FixedUpdate with the same bands and bonuses. For example, a hand at 9.6 with
                // ScoreCar 0 adds 9.
                FXPL.isUs = true;


                if (isHead == true)
                {
                    MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;

                    dmg = true;
                    UIControllerGame.Ushibov += 1;

                    UIControllerGame.ScoreGamePlay += (int)velosity + 3+ ScoreCar;
                }
                if (isHend1 == true)
                {
                    MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                    dmg = true;
                    UIControllerGame.Ushibov += 1;

                    UIControllerGame.ScoreGamePlay += (int)velosity + ScoreCar;
                }
                if (isHend2 == true)
                {
                    MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                    dmg = true;
                    UIControllerGame.Ushibov += 1;

                    UIControllerGame.ScoreGamePlay += (int)velosity + ScoreCar;
                }
                if (isLeg1 == true)
                {
                    MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                    dmg = true;
                    UIControllerGame.Ushibov += 1;

                    UIControllerGame.ScoreGamePlay += (int)velosity + ScoreCar;
                }
                if (isLeg2 == true)
                {
                    MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                    dmg = true;
                    UIControllerGame.Ushibov += 1;

                    UIControllerGame.ScoreGamePlay += (int)velosity + ScoreCar;
                }
                if (isBody == true)
                {
                    MyGO.GetComponent<SpriteRenderer>().sprite = Ushib;
                    dmg = true;
                    UIControllerGame.Ushibov += 1;

                    UIControllerGame.ScoreGamePlay += (int)velosity + ScoreCar;
                }
            }
            else if (velosity > 10)
            {
                // Heavy band by own speed: points only at 15 or less, and the head again gets the
                // extra 10.
                FXPL.isPer = true;


                if (isHead == true)
                {

                    if (PlayerPrefs.GetInt("Blood") == 0)
                    {
                        Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                    }
                    MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                    dmg = true;
                    UIControllerGame.Perelomov += 1;
                    if (velosity <= 15) {
                        UIControllerGame.ScoreGamePlay += (int)velosity + 10 + ScoreCar;
                    }

                }
                if (isHend1 == true)
                {

                    if (PlayerPrefs.GetInt("Blood") == 0)
                    {
                        Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                    }
                    MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                    dmg = true;
                    UIControllerGame.Perelomov += 1;
                    if (velosity <= 15) {
                        UIControllerGame.ScoreGamePlay += (int)velosity +  ScoreCar;
                    }

                }
                if (isHend2 == true)
                {
                    if (PlayerPrefs.GetInt("Blood") == 0)
                    {
                        Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                    }
                    MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                    dmg = true;
                    UIControllerGame.Perelomov += 1;
                    if (velosity <= 15) {
                        UIControllerGame.ScoreGamePlay += (int)velosity +  ScoreCar;
                    }

                }
                if (isLeg1 == true)
                {
                    if (PlayerPrefs.GetInt("Blood") == 0)
                    {
                        Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                    }
                    MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                    dmg = true;
                    UIControllerGame.Perelomov += 1;
                    if (velosity <= 15) {
                        UIControllerGame.ScoreGamePlay += (int)velosity + ScoreCar;
                    }

                }
                if (isLeg2 == true)
                {
                    if (PlayerPrefs.GetInt("Blood") == 0)
                    {
                        Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                    }
                    MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                    dmg = true;
                    UIControllerGame.Perelomov += 1;
                    if (velosity <= 15) {
                        UIControllerGame.ScoreGamePlay += (int)velosity +  ScoreCar;
                    }

                }
                if (isBody == true)
                {
                    if (PlayerPrefs.GetInt("Blood") == 0)
                    {
                        Instantiate(Resources.Load<GameObject>("Blood"), coll.contacts[0].point, Quaternion.identity);
                    }
                    MyGO.GetComponent<SpriteRenderer>().sprite = Perelom;
                    dmg = true;
                    UIControllerGame.Perelomov += 1;
                    if (velosity <= 15) {
                        UIControllerGame.ScoreGamePlay += (int)velosity +  ScoreCar;
                    }

                }
            }
            else
            {
                // Own speed under 6: the sprite goes back to Normal and nothing is counted.
                MyGO.GetComponent<SpriteRenderer>().sprite = Normal;

            }
        }
    }
}
