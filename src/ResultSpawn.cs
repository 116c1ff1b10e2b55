using UnityEngine;
using UnityEngine.SceneManagement;

public class ResultSpawn : MonoBehaviour
{
    float timer;
    public GameObject text;

    // Start is called before the first frame update
    void Start()
    {
        // Reaching this scene marks level 1 as finished, which hides the menu arrow.
        PlayerPrefs.SetInt("1LevelComplete", 1);
        Instantiate(text, new Vector3(8.5f, 3.7f, 0f), Quaternion.identity);
        timer = 0;
    }

    private void FixedUpdate()
    {
        // Rises by 0.2 per fixed step, so it passes 50 on the 250th step, about 5 s at Unity's
        // default 0.02 s step.
        timer = timer + 0.2f;

        if (timer > 50)
        {
            SceneManager.LoadScene(0);
        }

    }
}
