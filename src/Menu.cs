using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Scene 0 is the menu.
    /// </summary>
    public void Menus()
    {
        SceneManager.LoadScene(0);
    }


}
