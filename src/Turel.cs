/*
 * Fires bullets once something tagged Player or Parts crosses a sight line. Each frame during play
 * it linecasts from StartCast to EndCast along Spawn's negative right axis. Once triggered, it
 * spawns a bullet at Spawn every timeMax seconds until MaxShoot shots are fired, playing the sound
 * per shot when the BGM setting is 0.
 */
using UnityEngine;

public class Turel : MonoBehaviour
{
    public AudioSource aud;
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
        isShooting = false;
    }

    void Update()
    {
        if (UIControllerGame.isGameStop == false && UIControllerGame.isGameStart == true)
        {
            // The offsets scale -right, so StartCast 1 and EndCast 5 test the stretch from 1 to 5
            // units along Spawn's negative local x.
            RaycastHit2D hit = Physics2D.Linecast(
                new Vector2(Spawn.position.x + (StartCast * -Spawn.transform.right.x), Spawn.position.y + (StartCast * -Spawn.transform.right.y)),
                new Vector2(Spawn.position.x + (EndCast * -Spawn.transform.right.x), Spawn.position.y + (EndCast * -Spawn.transform.right.y)));
            Debug.DrawLine(
                new Vector2(Spawn.position.x + (StartCast * -Spawn.transform.right.x), Spawn.position.y + (StartCast * -Spawn.transform.right.y)),
                new Vector2(Spawn.position.x + (EndCast * -Spawn.transform.right.x), Spawn.position.y + (EndCast * -Spawn.transform.right.y)));
            if (hit.collider != null)
            {

                if (hit.collider.gameObject.tag == "Player" ||
                    hit.collider.gameObject.tag == "Parts")
                {
                    // Never cleared, so firing goes on even after the target leaves the line.
                    isShooting = true;
                }

            }

            if (isShoot < MaxShoot && isShooting == true)
            {
                // isShoot counts shots fired. With timeMax 0.5 and MaxShoot 3, three bullets leave
                // about 0.5 s apart, then firing stops.
                time = time + 1 * Time.deltaTime;
                if (time > timeMax)
                {
                    Instantiate(bullet, Spawn.position, Spawn.transform.rotation);
                    if (PlayerPrefs.GetInt("BGM") == 0)
                    {
                        aud.Play();
                    }

                    isShoot = isShoot + 1;
                    time = 0;
                }
            }
        }
    }
}
