/*
 * Waits until an object named Player enters its trigger, then walks toward the Player-tagged
 * object at 3 units per second while facing it. Within 1 unit it loads an arena scene chosen by
 * which side of the HalfWay object the player stands on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InBetweenAI : MonoBehaviour
{

    // Use this for initialization
    Animator myAnimator;
    Transform target;
    bool moveallowed;
    Transform half;
    float speed = 3.0f;
    double[] heights = { -1.4, 1, 3.12, 5.33, 7.58 };

    void Start()
    {
        half = GameObject.Find("HalfWay").transform;
        target = GameObject.FindGameObjectWithTag("Player").transform;

    }

    // Update is called once per frame
    void Update()
    {

        // Fetched each frame, before move uses it.
        myAnimator = GetComponent<Animator>();
        move();
    }

    public void move()
    {
        if (moveallowed)
        {



            Debug.Log("moving");
            myAnimator.SetFloat("speed", 1);
            transform.position = Vector2.MoveTowards(this.transform.position, target.position, speed * Time.deltaTime);
            //check the position of the target then face it

            if (target.transform.position.x <= transform.position.x)
            {

                transform.rotation = new Quaternion(0, 180, 0, 0);
            }

            else if (target.transform.position.x >= transform.position.x)

            {

                transform.rotation = Quaternion.identity;
            }
            if (Vector3.Distance(transform.position, target.position) < 1)
            {
                moveallowed = false;
                Debug.Log("collide");
                // Left of HalfWay loads GrassyArena, right loads SandyArena; at exactly equal x
                // neither loads and, with moveallowed cleared, movement stops.
                if (target.position.x < half.position.x)
                {
                    SceneManager.LoadScene("GrassyArena");
                }
                if (target.position.x > half.position.x)
                {
                    SceneManager.LoadScene("SandyArena");
                }


            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Checks the entering object's name, not its tag.
        if (other.name == "Player")
        {
            moveallowed = true;
        }
    }
}
