/*
 * Makes an object draggable with the mouse and merges certain pairs of objects when they collide
 * during a drag. FixedUpdate applies centerOfMass and moves the object by speed. It steers speed
 * toward the cursor while drag is set and lets it decay otherwise. Mouse press and release toggle
 * drag and gravity. On collision, join checks both names, and for a listed pair destroys both
 * objects and spawns results[0].
 */
using UnityEngine;


public class Main : MonoBehaviour
{

    public Vector2 centerOfMass;

    private Vector3 mousePos;
    private bool drag;
    private Vector3 speed;
    public GameObject[] results;

    public int startGravity;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody2D>().gravityScale = startGravity;
    }

    // Update is called once per frame
    void Update()
    {
    }


    private void FixedUpdate()
    {
        mousePos.x = Input.mousePosition.x / 1920 * 17.7f;
        mousePos.y = Input.mousePosition.y / 1080 * 10;

        GetComponent<Rigidbody2D>().centerOfMass = centerOfMass;
        transform.position = transform.position + speed;
        

        if (mousePos.y < 0.1f || mousePos.y > 10f || mousePos.x < 0f || mousePos.x > 17.7f)
        {
            drag = false;
            GetComponent<Rigidbody2D>().gravityScale = 1f;
        }

        if (drag)
        {
            
            speed = (mousePos - transform.position) * ((101 - GetComponent<Rigidbody2D>().mass) / 1000);

        }
        else
        {
            // Without drag, speed shrinks 2% per step and snaps to zero below 0.005 per axis, so
            // 0.1 stops after about 149 steps.
            speed = speed - speed * 0.02f;
        }

        if (Mathf.Abs(speed.x) < 0.005)
        {
            speed.x = 0;
        }

        if (Mathf.Abs(speed.y) < 0.005f)
        {
            speed.y = 0;
        }
    }

    

    private void OnMouseDown()
    {
        GetComponent<Rigidbody2D>().WakeUp();
        GetComponent<Rigidbody2D>().gravityScale = 0f;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        drag = true;
    }



    void OnMouseUp()
    {
        GetComponent<Rigidbody2D>().gravityScale = 1f;
        drag = false;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        join(gameObject, collision.gameObject);
        

    }

    public void join(GameObject first, GameObject second)
    {
        // Acts only while this object is being dragged, and each matching pair spawns results[0]
        // at the cursor, not at the contact point.
        if (drag == true)
        {
            if ((first.name == "Capsule" && second.name == "Square") || (first.name == "Square" && second.name == "Capsule"))
            {
                Destroy(first);
                Destroy(second);
                Instantiate(results[0], mousePos, Quaternion.identity);
            }

            if ((first.name == "Ice(Clone)" && second.name == "Plane") || (first.name == "Plane" && second.name == "Ice(Clone)"))
            {
                Destroy(first);
                Destroy(second);
                Instantiate(results[0], mousePos, Quaternion.identity);
            }

        }
    }
}
