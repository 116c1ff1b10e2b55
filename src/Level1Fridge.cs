/*
 * Spawns a copy of the ice prefab at (6, 3, 0) when fridge is called.
 */
using UnityEngine;

public class Level1Fridge : MonoBehaviour
{
    public GameObject ice;

    public void fridge()
    {
        Instantiate(ice, new Vector3(6f, 3f, 0f), Quaternion.identity);
    }
}
