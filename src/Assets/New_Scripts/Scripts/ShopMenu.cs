using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class ShopMenu : MonoBehaviour
{

    public string sceneName;

    void Update()
    {
        //This is to provide the functionality to the OK button
        if (Input.GetKeyDown("f"))
        {
            SceneManager.LoadScene (sceneName);
        }

    }

}
