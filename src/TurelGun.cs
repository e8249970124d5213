/*
 * Linecasts each frame during play along Spawn's positive right axis, from StartCast to EndCast.
 * Once something tagged Player or Parts is seen, it fires a bullet each time the timer passes
 * timeMax, until MaxShoot bullets are spawned. While firing, ShootAnim is shown and the sound is
 * restarted whenever it stops (BGM setting 0). After the last shot ShootAnim is hidden.
 */
using UnityEngine;

public class TurelGun : MonoBehaviour
{
    public AudioSource aud;
    public GameObject ShootAnim;
    public Transform bullet;
    public Transform Spawn;
    public float time;
    public float timeMax;
    public int MaxShoot;
    public int isShoot;
    public float StartCast;
    public float EndCast;
    bool isShooting;

    void Start()
    {
        // Hidden until the first detection. While the game is stopped or not started, Update does
        // nothing, so ShootAnim keeps whatever state it had.
        ShootAnim.SetActive(false);
        isShooting = false;
    }

    void Update()
    {
        if (UIControllerGame.isGameStop == false && UIControllerGame.isGameStart == true)
        {
            RaycastHit2D hit = Physics2D.Linecast(
                new Vector2(Spawn.position.x + (StartCast * Spawn.transform.right.x), Spawn.position.y + (StartCast * Spawn.transform.right.y)),
                new Vector2(Spawn.position.x + (EndCast * Spawn.transform.right.x), Spawn.position.y + (EndCast * Spawn.transform.right.y)));
            Debug.DrawLine(
                new Vector2(Spawn.position.x + (StartCast * Spawn.transform.right.x), Spawn.position.y + (StartCast * Spawn.transform.right.y)),
                new Vector2(Spawn.position.x + (EndCast * Spawn.transform.right.x), Spawn.position.y + (EndCast * Spawn.transform.right.y)));
            if (hit.collider != null)
            {

                if (hit.collider.gameObject.tag == "Player" ||
                    hit.collider.gameObject.tag == "Parts")
                {
                    // Latched: nothing here ever clears it.
                    isShooting = true;
                }

            }

            if (isShoot < MaxShoot && isShooting == true)
            {
                if (PlayerPrefs.GetInt("BGM") == 0)
                {
                    // Checked so the clip is not restarted every frame while firing.
                    if (aud.isPlaying == false)
                    {
                        aud.Play();
                    }
                }
                ShootAnim.SetActive(true);
                time = time + 1 * Time.deltaTime;
                if (time > timeMax)
                {
                    Instantiate(bullet, Spawn.position, Spawn.transform.rotation);

                    isShoot = isShoot + 1;
                    time = 0;
                }
            }
            else
            {
                ShootAnim.SetActive(false);
            }
        }
    }
}
