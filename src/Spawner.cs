/*
 * Spawns stair cubes on a timer while the game is playing, placing each one at a randomly chosen
 * left or right spawn point and then raising both points by 0.6. It tracks the two newest stairs.
 * When the newest is touched and lines up within 0.1 on x with the one before, it snaps into line,
 * shines and earns bonus score. destroyLastStair moves the newest stair aside and lowers the spawn
 * points by one step.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public static Spawner spawner;

    [SerializeField] private Transform posLeft;
    [SerializeField] private Transform posRight;
    [SerializeField] private CubeMoving stair; 

    private float timer = 0;    
    /// <summary>
    /// The first stair appears after 3 seconds of play; after that, each spawn picks a new interval
    /// by score.
    /// </summary>
    private float randomTime=3;
    private int randomNoSpawn;

    /// <summary>
    /// Slot 1 holds the newest stair and slot 0 the one before it; each spawn shifts them along.
    /// </summary>
    CubeMoving[] stairs = new CubeMoving[2];
    CubeMoving newStair;
    int perfect = 0;

    void Start()
    {
        spawner = this;
    }

    void Update()
    {
        if (GameManager.instance.play)
        {
            timer += Time.deltaTime;

            if (timer > randomTime)
            {           
                GameManager.instance.setSecondChanceFalse();
                // Score under 10 gives 1–3.5 s, under 20 gives 1–2.5 s, under 30 gives 0.7–2 s;
                // from 30 up the last interval is kept.
                if (GameManager.instance.getScore() < 10)
                {

                    randomTime = Random.Range(1f, 3.5f);
                }
                else if (GameManager.instance.getScore() < 20)
                {

                    randomTime = Random.Range(1f, 2.5f);
                }
                else if (GameManager.instance.getScore() < 30)
                {

                    randomTime = Random.Range(.7f, 2f);
                }

                newStair = Instantiate(stair);

                perfect = 0;

                stairs[0] = stairs[1];
                stairs[1] = newStair;

                // The integer overload excludes the upper bound, so this is 0 or 1.
                randomNoSpawn = Random.Range(0, 2);

                if (randomNoSpawn == 0)
                    newStair.transform.position = posLeft.position;
                else
                    newStair.transform.position = posRight.position;


                posLeft.GetComponent<Transform>().position = new Vector3(posLeft.transform.position.x, posLeft.transform.position.y + 0.6f, posLeft.transform.position.z);
                posRight.GetComponent<Transform>().position = new Vector3(posRight.transform.position.x, posRight.transform.position.y + 0.6f, posRight.transform.position.z);

                timer = 0;
            }

            // This runs every frame. The counter reset at spawn makes the +2 bonus fire only on
            // the first matching frame, since it then jumps from 1 to 2.
            if (stairs[0] != null && stairs[1] != null && Mathf.Abs(stairs[0].transform.position.x - stairs[1].transform.position.x) < 0.1f && stairs[1].IsTouched())
            {
                stairs[1].setPosEqualToTrue();
                perfect++;
                if (perfect == 1)
                {
                    GameManager.instance.scorePlus(2);
                    perfect++;
                }
                makePerfect();
            }
        }
    }
    
    public bool isPosEqual()
    {
        if (Mathf.Abs(stairs[0].transform.position.x - stairs[1].transform.position.x) < 0.1f && stairs[1].IsTouched())
        {
            return true;
        }
        return false;
    }

    public void makePerfect()
    {
        // Only x is copied from the previous stair; y and z stay as they are.
        stairs[1].transform.position = new Vector3(stairs[0].transform.position.x, stairs[1].transform.position.y, stairs[1].transform.position.z);
        stairs[1].makeItShine();
    }

    public void setTimeToFour()
    {
        randomTime = 3;
    }

    public void destroyLastStair()
    {
        stairs[1].transform.position = new Vector3(stairs[1].transform.position.x + 20, stairs[1].transform.position.y, stairs[1].transform.position.z);

        // Takes back the 0.6 rise made at spawn.
        posLeft.GetComponent<Transform>().position = new Vector3(posLeft.transform.position.x, posLeft.transform.position.y - 0.6f, posLeft.transform.position.z);
        posRight.GetComponent<Transform>().position = new Vector3(posRight.transform.position.x, posRight.transform.position.y - 0.6f, posRight.transform.position.z);
    }
}
