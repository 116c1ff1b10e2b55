/*
 * Shows the arrow at 0.4 scale until the "1LevelComplete" preference is nonzero, then hides it.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.GetInt("1LevelComplete") == 0)
        {
            transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        }
        else
        {
            transform.localScale = Vector3.zero;
        }
    }
}
