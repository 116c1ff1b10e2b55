/*
 * Lets the player drag a menu object with the mouse and act on it by dropping it into the
 * top-right corner. A mouse press turns off gravity, clears velocity and sets drag. While drag is
 * set, each fixed step moves the object toward the cursor. Releasing the mouse or leaving the
 * screen area restores gravity. The object's name picks the action: quit, or load scene 1 or 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Levels : MonoBehaviour
{
    private Vector3 mousePos;
    private bool drag;
    private Vector3 speed;
    public GameObject[] results;
    
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0;
    }


    private void FixedUpdate()
    {
        // Maps screen pixels to world units for a 1920x1080 screen spanning 17.7 by 10 units, so
        // pixel (960, 540) becomes (8.85, 5).
        mousePos.x = Input.mousePosition.x / 1920 * 17.7f;
        mousePos.y = Input.mousePosition.y / 1080 * 10;

        transform.position = transform.position + speed;


        if (mousePos.y < 0.1f || mousePos.y > 10f || mousePos.x < 0f || mousePos.x > 17.7f)
        {
            drag = false;
            GetComponent<Rigidbody2D>().gravityScale = 1f;
        }

        if (drag)
        {

            // Speed is the gap to the cursor times (101 - mass)/1000, so a mass of 1 closes a
            // tenth of the gap each step.
            speed = (mousePos - transform.position) * ((101 - GetComponent<Rigidbody2D>().mass) / 1000);

        }
        else
        {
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


        // World-space corner zone; names other than the three cases do nothing here.
        if(transform.position.x > 14.5f && transform.position.y > 7.5f)
        {
            switch (gameObject.name)
            {
                case "Escape":
                    Application.Quit();
                    break;

                case "Level 1":
                    SceneManager.LoadScene(1);
                    break;

                case "Level 2":
                    SceneManager.LoadScene(2);
                    break;


            }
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
        if (drag == false)
        {
            if(collision.gameObject.name != "")
            GetComponent<Rigidbody2D>().gravityScale = 1f;
        }

    }
}
